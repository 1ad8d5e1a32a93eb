using System;
using System.Text;
using System.IO;
using VaultLib;
using VCDiff;
using System.Web.Services; //For web proxy work
using System.Web.Services.Protocols; //For web proxy work
using System.Net; //For proxy support

namespace VaultClientNetLib
{
    public partial class VaultConnection
    {
        #region Web service calls and file downloads

        /// <summary>
        /// Logs out of both services and clears local connection and login state; failures of
        /// either logout call are swallowed, so the local reset always runs.
        /// </summary>
        public void Logout()
        {
          _bLoggedIntoDragnet = false;
          // timeBegin holds the method name and doubles as a flag: it is non-null only when the
          // "connection" log class was enabled at the start, so the finish line is written only if
          // the start line was.
          string timeBegin = null;
          if (SimpleLogger.Log.IsClassEnabled("connection"))
          {
            timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
            SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
          }

          //attempt to make logout quick
          int prevtimeout = 0;
          if (_clientService != null)
          {
            // The old timeout is saved so it can be put back after the shortened logout, leaving
            // the service object usable with its normal timeout if it is reused.
            prevtimeout = _clientService.Timeout;
            _clientService.Timeout = 5000;
          }

          // The client service logs out before the other service; since both sit in one try, a
          // failure in the first call skips the second.
          try
          {
            if (_clientService != null) _clientService.Logout();
            if (_dragnetService != null) _dragnetService.Logout();
          }
          catch {}

          //reset timeout
          if (_clientService != null) _clientService.Timeout = prevtimeout;
          
          // Local state is reset only after the remote calls, so the services still hold their
          // session data while logging out.
          ResetConnection();
          ResetLoginInformation();
          if (timeBegin != null)
          {
            SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
          }
        }
        /// <summary>
        /// Fills reps through the service. A SoapHeaderException is swallowed and the method
        /// returns normally with reps as the service left it; other SOAP faults propagate
        /// unchanged.
        /// </summary>
        public void GetRepositories(ref VaultRepositoryInfo[] reps)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            // CheckLoggedIn sits outside the try, so any exception it throws is neither wrapped
            // nor covered by the finish log line.
            CheckLoggedIn();
            try
            {
                // SoapHeaderException derives from SoapException, so its catch must come before
                // the SoapException catch for the ignore case to be reached at all.
                _clientService.GetRepositories(ref reps);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException) { /* ignore, because we don't care if client service header error */ }
            catch (SoapException)
            {
                throw;
            }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }

        /// <summary>
        /// Call Client web service to find a default repository, note by-passes Login/CheckLoggedIn by design when options bThrowOnException = false, for caller
        /// if it just wants status code and doesn't want a formatted SOAP exception instead.
        /// </summary>
        /// <param name="nRepID"></param>
        /// <param name="bThrowOnException">Caller responsible for handling False case - retrieving status of request from status code.</param>
        /// <param name="rep"></param>
        /// <returns></returns>
        public int GetRepositoryInfo(int nRepID, bool bThrowOnException, out VaultRepositoryInfo rep)
        {
            // Status code meanings used here: 1 is an unspecified failure, 1000 marks a failed
            // login check, 0 means the login check passed, and any later value comes from the
            // service. Example: with the login check failing and bThrowOnException false, the
            // service is never called and 1000 is returned.
            int soapStatusCode = 1; //1 Unspecified Fail
            rep = null;

            string timeBegin = null;
          if (SimpleLogger.Log.IsClassEnabled("connection"))
          {
            timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
            SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
          }

            try
            {
              // Unlike the other wrappers, the login check is inside a try so a caller that asked
              // for no exceptions still gets a status code instead of a thrown error.
              CheckLoggedIn();
              soapStatusCode = 0; //0
            }
            catch { soapStatusCode = 1000; if (bThrowOnException) { if (timeBegin != null) SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin); throw; } }

            try
            {
                // The service is only called when the login check set the code to 0; otherwise the
                // earlier code is kept.
                if (soapStatusCode == 0) soapStatusCode = _clientService.GetRepositoryInfo(nRepID, out rep);
            }
            catch (Exception ex)
            {
                // Any service failure becomes status 1; with bThrowOnException set, a WebException
                // is rewrapped with the no-server message and other exceptions are rethrown as-is.
                soapStatusCode = 1;
                if (bThrowOnException) { if (ex is System.Net.WebException) throw new Exception(GetNoServerMessage(ex as System.Net.WebException)); throw; }
            }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
            
            // rep stays null unless the service assigned it, so callers should check the returned
            // code before using rep.
            return soapStatusCode;
        }

        public void GetObjectVersionList(long objid, ref VaultObjectVersionInfo[] versions, bool bGetExtendedProps)
        {
            // Passing -1 as the start version asks the service for the list without a specific
            // starting version.
            GetObjectVersionList(objid, -1, ref versions, bGetExtendedProps);
        }

        /// <summary>
        /// Same wrapper pattern as GetRepositories: WebException becomes a no-server message,
        /// header faults are ignored, and versions keeps whatever the service set.
        /// </summary>
        public void GetObjectVersionList(long objid, long nStartVersion, ref VaultObjectVersionInfo[] versions, bool bGetExtendedProps)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();
            try
            {
                _clientService.GetObjectVersionList(objid, nStartVersion, ref versions, bGetExtendedProps);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException) { /* ignore, because we don't care if client service header error */ }
            catch (SoapException)
            {
                throw;
            }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }

        /// <summary>
        /// Fetches every branch point for repid into points using the shared wrapper pattern,
        /// ignoring SoapHeaderException.
        /// </summary>
        public void ListAllBranchPoints(int repid, ref VaultBranchPointInfo[] points)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();
            try
            {
                _clientService.ListAllBranchPoints(repid, ref points);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException) { /* ignore, because we don't care if client service header error */ }
            catch (SoapException)
            {
                throw;
            }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }

        /// <summary>
        /// revision and lastUpdate are passed by ref so the service can advance them; the caller
        /// keeps them and passes them back on the next call to receive only later changes.
        /// </summary>
        public void GetCheckOutListChanges(int nRepID, ref long revision, ref VaultDateTime lastUpdate, out bool completeListReturned, out VaultCheckOutItem[] newItems, out VaultCheckOutRelease[] releaseItems)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();

            // Out parameters get defaults before the call so they hold defined values regardless
            // of what the service path does with them.
            completeListReturned = false;
            newItems = null;
            releaseItems = null;
            int soapStatusCode = 1;

            // There is no SoapException catch here; service failures are expected through the
            // returned status code instead.
            try
            {
                soapStatusCode = _clientService.GetCheckOutListChanges(nRepID, ref revision, ref lastUpdate, out completeListReturned, out newItems, out releaseItems);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }

            // The status check runs after the finally block, so the finish log line is written
            // before a non-zero code is raised as an exception with its formatted message.
            if (soapStatusCode != 0)
            {
                throw new Exception(GetSoapExceptionMessage(soapStatusCode));
            }
        }


        /// <summary>
        /// Fetches a folder subtree at the given object and version and sorts its items; despite
        /// the name, the service call made is GetFolderStructure.
        /// </summary>
        public void GetBranchStructure(int nRepID, string fullPath, long nObjID, long nVer, ref VaultFolderDelta vfTreeBranchDelta, bool bWithCurrentNames)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();
            try
            {
               _clientService.GetFolderStructure(nRepID, fullPath, nObjID, nVer, bWithCurrentNames, ref vfTreeBranchDelta);
               // Sorting by lowercase current name gives callers a case-insensitive, name-ordered
               // tree; a null result is left unsorted.
               if (vfTreeBranchDelta != null) vfTreeBranchDelta.SortAllDeltaSubItems(VaultFSObjectDelta.DeltaSortOrder.CurrentNameLower);    
            }
            catch (System.Net.WebException e)
            {
                // Only WebException is translated; the remaining catch blocks rethrow the same
                // exception unchanged.
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }

        /// <summary>
        /// Rebuilds one folder node and, recursively, all its files and subfolders from an
        /// uncompressed delta stream. Fields are read in a fixed order and width, so the layout
        /// must match the writer exactly; a count of zero or less leaves Files or Folders
        /// unassigned.
        /// </summary>
        private VaultFolderDelta ReadFolderDeltaFromStream(BinaryReader br)
        {
            VaultFolderDelta vfd = new VaultFolderDelta(); //folder delta to return/fill out
            
            vfd.ID = br.ReadInt64();
            vfd.Version = br.ReadInt64();
            vfd.ObjVerID = br.ReadInt64();
            // BinaryReader.ReadString reads a length-prefixed string, so each name carries its own
            // byte count in the stream.
            vfd.Name = br.ReadString();
            vfd.Name2 = br.ReadString();
            vfd.Change = br.ReadInt32();
            // Both dates are read as 64-bit values, built into VaultDateTime and converted to
            // local time.
            vfd.ModifiedDate = new VaultDateTime(br.ReadInt64()).ToLocalTime();
            vfd.TxDate = new VaultDateTime(br.ReadInt64()).ToLocalTime();
            vfd.RefCount = br.ReadInt32();
            vfd.PinFromObjVerID = br.ReadInt64();
            vfd.Snapshot = br.ReadBoolean();
            vfd.Branched = br.ReadBoolean();
            vfd.Virtual = br.ReadBoolean();

            // Files are stored before subfolders for each folder; reading them in the other order
            // would misalign every later field.
            int fileslen = br.ReadInt32();
            if (fileslen > 0)
            {
                vfd.Files = new VaultFileDelta[fileslen];
                for (int i = 0; i < fileslen; i++)
                {
                    vfd.Files[i] = ReadFileDeltaFromStream(br);
                }
            }

            int foldersLen = br.ReadInt32();
            if (foldersLen > 0)
            {
                vfd.Folders = new VaultFolderDelta[foldersLen];
                for (int i = 0; i < foldersLen; i++)
                {
                    // Recursion depth follows the folder depth of the tree, so a deeply nested
                    // repository means a deep call stack here.
                    vfd.Folders[i] = ReadFolderDeltaFromStream(br);
                }
            }
            return vfd;
        }

        /// <summary>
        /// Reads one file node: the same thirteen leading fields as a folder node, then four
        /// file-only fields (Mergeable, EOL, FileLength, FileCRC).
        /// </summary>
        private VaultFileDelta ReadFileDeltaFromStream(BinaryReader br)
        {
            VaultFileDelta vfile = new VaultFileDelta(); //file delta to return/fill out

            vfile.ID = br.ReadInt64();
            vfile.Version = br.ReadInt64();
            vfile.ObjVerID = br.ReadInt64();
            vfile.Name = br.ReadString();
            vfile.Name2 = br.ReadString();
            vfile.Change = br.ReadInt32();
            vfile.ModifiedDate = new VaultDateTime(br.ReadInt64()).ToLocalTime();
            vfile.TxDate = new VaultDateTime(br.ReadInt64()).ToLocalTime();
            vfile.RefCount = br.ReadInt32();
            vfile.PinFromObjVerID = br.ReadInt64();
            vfile.Snapshot = br.ReadBoolean();
            vfile.Branched = br.ReadBoolean();
            vfile.Virtual = br.ReadBoolean();
            vfile.Mergeable = br.ReadInt32();
            vfile.EOL = br.ReadInt32();
            vfile.FileLength = br.ReadInt64();
            // FileCRC is read as an unsigned 32-bit value, unlike the signed reads around it.
            vfile.FileCRC = br.ReadUInt32();
            return vfile;
        }
        public void GetRepositoryStructure(int nRepID, long nSrcRevision, long nDestRevision, ref long nReturnDestRevision, VaultDateTime dtLastCheck, ref VaultDateTime dtLatestCheck, ref VaultRepositoryDelta rd)
        {
            // Passes false for bRequestDBDeltaOnCacheMiss; everything else is forwarded unchanged.
            GetRepositoryStructure(nRepID, nSrcRevision, nDestRevision, false, ref nReturnDestRevision, dtLastCheck, ref dtLatestCheck, ref rd);
        }

        /// <summary>
        /// Gets the repository delta between two revisions. nReturnDestRevision and dtLatestCheck
        /// come back from the service; rd is either already a full tree or a small placeholder
        /// whose root name is a download ID for a compressed delta.
        /// </summary>
        public void GetRepositoryStructure(int nRepID, long nSrcRevision, long nDestRevision, bool bRequestDBDeltaOnCacheMiss, ref long nReturnDestRevision, VaultDateTime dtLastCheck, ref VaultDateTime dtLatestCheck, ref VaultRepositoryDelta rd)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();
            SimpleLogger.Log.WriteLine("refresh", "GetRepositoryStructure started");
            try
            {
                SimpleLogger.Log.WriteLine("refresh", "Calling client service GetRepositoryStructure({0}, {1}, {2}, {3}, ref, ref, ref)", nRepID, nSrcRevision, nDestRevision, dtLastCheck);
                // The service call takes its arguments in a different order from this method:
                // bRequestDBDeltaOnCacheMiss goes last.
                _clientService.GetRepositoryStructure(nRepID, nSrcRevision, nDestRevision, dtLastCheck, ref dtLatestCheck, ref nReturnDestRevision, ref rd, bRequestDBDeltaOnCacheMiss);
                SimpleLogger.Log.WriteLine("refresh", "Client service GetRepositoryStructure returned: dtLatestCheck {0}, nReturnDestRevision {1}, rd not null {2}", dtLatestCheck, nReturnDestRevision, (rd != null));

                //when the root delta's name doesn't start with "$", it names a compressed delta that has to be downloaded and decompressed
                if (rd.Root != null && !((rd.Root as VaultFSObjectDelta).Name.StartsWith("$")))
                {
                    SimpleLogger.Log.WriteLine("refresh", "We got a compressed delta we have to download, getting download file stream");
                    // The root's Name is used directly as the download ID; the returned response
                    // must be closed, which happens in the inner finally block.
                    var response = GetDownloadFileStream((rd.Root as VaultFSObjectDelta).Name);
                    
                    var outputStream = response.GetResponseStream(); //compressed delta stream to be decompressed
                    SimpleLogger.Log.WriteLine("refresh", "Get download file stream and response stream");

                    string path_compressed = "";
                    string path_uncompressed = "";
                    try
                    {
                        // GetTempFileName creates each file on disk, so both are deleted in the
                        // finally block below; the FileMode.Create opens truncate them.
                        path_compressed = Path.GetTempFileName();
                        path_uncompressed = Path.GetTempFileName();
                    }
                    catch (Exception e)
                    {
                        // The log line names the temp folder and the current Windows user, then
                        // the original exception is rethrown.
                        SimpleLogger.Log.WriteLine("refresh", @"Could not create temp file using Path.GetTempFileName().  Verify " + Path.GetTempPath() + " exists and user " + System.Security.Principal.WindowsIdentity.GetCurrent().Name + " has access.  Exception=" + e.Message);
                        throw;
                    }
                    FileStream fs2 = null;
                    FileStream fsDest = null;
                    try
                    {
                       fs2 = new System.IO.FileStream(path_uncompressed, FileMode.Create, FileAccess.ReadWrite); //downloaded compressed delta
                       fsDest = new System.IO.FileStream(path_compressed, FileMode.Create, FileAccess.ReadWrite); //destination, uncompressed delta
                       string deltaname = null;
                       long bytesRead = 0;
                       SimpleLogger.Log.WriteLine("refresh", "Reading delta from stream");
                       // The full download is written to fs2 first; the name output and the
                       // running byte count are not used afterwards, and null skips progress
                       // reporting.
                       this.ReadDownloadFileFromStream(outputStream, fs2, out deltaname, 0, ref bytesRead, null);
                       SimpleLogger.Log.WriteLine("refresh", "Completed reading delta from stream, calling EndDownloadFiles");
                       // EndDownloadFiles is called with the same ID once all bytes are read,
                       // finishing the download before decoding starts.
                       this.EndDownloadFiles((rd.Root as VaultFSObjectDelta).Name);
                       SimpleLogger.Log.WriteLine("refresh", "EndDownloadFiles completed");

                       // The write left the position at the end, so it is rewound before VCDiff
                       // reads it as the delta.
                       fs2.Seek(0, SeekOrigin.Begin); //begin at the beginning, prepare to read it

                       VCDiff.VCDiff vcdiff = new VCDiff.VCDiff();
                       // SetSource is called with no argument, so the delta is applied without a
                       // source stream and the target is built from the delta alone.
                       vcdiff.SetSource();
                       vcdiff.SetTarget(fsDest);
                       vcdiff.SetDelta(fs2);
                       SimpleLogger.Log.WriteLine("refresh", "Uncompressing delta on disk");
                       vcdiff.Apply(); //write uncompressed delta to fsDest
                       // Rewinding the decoded file is needed before BinaryReader can read the
                       // tree from its start.
                       fsDest.Seek(0, System.IO.SeekOrigin.Begin);
                       SimpleLogger.Log.WriteLine("refresh", "Uncompress finished, reading into memory from disk");
                       BinaryReader br = new BinaryReader(fsDest); //read back in from uncompressed delta file
                       // The placeholder root is replaced by the full tree read from disk.
                       rd.Root = ReadFolderDeltaFromStream(br);
                       SimpleLogger.Log.WriteLine("refresh", "Successfully read from disk into memory, delta loaded");
                    }
                    finally
                    {
                       // Cleanup closes the streams and the HTTP response before deleting the temp
                       // files, since open handles could block the deletes.
                       fs2.Close();
                       fsDest.Close();
                       response.Close();
                       File.Delete(path_compressed);
                       File.Delete(path_uncompressed);
                    }
                }

                //Sort files = only do this if not diffing a snapshot or pinned file version, in that case there's not any work to do since file data for a folder stays the same as folders change
                if (rd.Root != null && rd.BaseRevision > 0) rd.Root.SortAllDeltaSubItems(VaultFSObjectDelta.DeltaSortOrder.CurrentNameLower);            
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any other failure, including temp file and decode errors, is logged under
                // "refresh" and rethrown unchanged.
                SimpleLogger.Log.WriteLine("refresh", "GetRepositoryStructure caught exception: {0}", e.Message);
                throw;
            }
            finally
            {
               SimpleLogger.Log.WriteLine("refresh", "GetRepositoryStructure finished");
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }
        /// <summary>
        /// Starts a multi-file download; on success requests carries per-file responses and
        /// strDownloadID holds the ID later used by DownloadFile.
        /// </summary>
        public void BeginDownloadFiles(int nRepID, ref VaultRequestGetFile[] requests, ref string strDownloadID)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();
            try
            {
                try{
                    // The inner catch sees every exception first: status 1011 is rethrown without
                    // logging, others are logged under "get" and rethrown, after which the outer
                    // catches still translate a WebException or swallow a SoapHeaderException.
                    _clientService.BeginDownloadFiles(nRepID, ref requests, ref strDownloadID);
                }
                catch (Exception e)
                {
                    if (GetSoapExceptionStatusCodeInt(e) == 1011) { throw; }
                    SimpleLogger.Log.WriteLine("get", "Exception during " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ": " + e.Message); throw;
                }
                // A null request array or empty download ID counts as a failed start, because
                // DownloadFile requires both.
                if (requests == null || string.IsNullOrEmpty(strDownloadID))
                {
                    throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidResults"), "BeginDownloadProcess"));
                }
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException) { /* ignore, because we don't care if client service header error */ }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }

        /// <summary>
        /// Same as BeginDownloadFiles but for files under a label, identified by the label ID and
        /// the current path to the labelled item.
        /// </summary>
        public void BeginDownloadLabelFiles(int nRepID, string currentPathToLabelItem, long nLabelID, ref VaultRequestGetFile[] requests, ref string strDownloadID)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();
            try
            {
                try
                {
                    _clientService.BeginDownloadLabelFiles(nRepID, currentPathToLabelItem, nLabelID, ref requests, ref strDownloadID);
                }
                catch (Exception e)
                {
                    // Status 1011 passes through unlogged, as in BeginDownloadFiles; everything
                    // else is logged under "get" before it is rethrown.
                    if (GetSoapExceptionStatusCodeInt(e) == 1011) { throw; }
                    SimpleLogger.Log.WriteLine("get", "Exception during " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ": " + e.Message); throw;
                }
                if (requests == null || string.IsNullOrEmpty(strDownloadID))
                {
                    throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidResults"), "BeginDownloadLabelFiles"));
                }
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException) { /* ignore, because we don't care if client service header error */ }
            finally
            {
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }

        /// <summary>
        /// Streams one file of a started download to disk. bytesRead is a running total passed by
        /// ref, so a caller fetching several files can carry it across calls and get progress
        /// against the overall totalBytes.
        /// </summary>
        public void DownloadFile(string strDownloadID, VaultLib.VaultRequestGetFile request, ref string strReceivedFile, long totalBytes, ref long bytesRead, ProgressUpdateFunc UpdateProgress)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();

            // get the file token to use from the request
            VaultResponseGetFile response = (VaultLib.VaultResponseGetFile)request.Response;
            // Both the download ID and a response on the request are needed, since the response
            // supplies the FileToken for the URL.
            if (string.IsNullOrEmpty(strDownloadID) || response == null)
            {
                throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidParameters"), "DownloadFile"));
            }

            if (strReceivedFile == null) strReceivedFile = Path.GetTempFileName();  //no target given, so save to a temp file and hand its name back to the caller

            Uri serverUri = new Uri(_strURLBase);
            // The cookie lookup URI keeps only the scheme and host of the base URL, so the auth
            // cookie is checked at site root scope.
            Uri sslUri = new Uri(serverUri.Scheme + Uri.SchemeDelimiter + serverUri.Host + @"/");
            string strRequestToDownload = _strURLBase + @"/Handlers/VaultFileDownloadHandler.ashx?DownloadToken=" + strDownloadID + "&FileToken=" + response.FileToken;
            Uri requestURI = new Uri(strRequestToDownload);


            HttpWebRequest reqFile = (HttpWebRequest)HttpWebRequest.Create(requestURI.ToString());
            try
            {
                reqFile.Proxy = _clientService.Proxy;
                // Failures setting proxy or credentials are swallowed, and the request goes on
                // with its defaults.
                reqFile.Credentials = GetNetworkCredentials();
            }
            catch
            {
            }

            // add the auth cookie if the container doesn't hold it yet
            reqFile.CookieContainer = _clientService.CookieContainer;
            // The request shares the service's cookie container, so a cookie added here stays for
            // later requests and web service calls.
            if (reqFile.CookieContainer.GetCookies(sslUri)["_authHdr"] == null)
            {
               reqFile.CookieContainer.Add(new Cookie("_authHdr", _clientService.VaultAuthValue.Token, @"/", sslUri.Host));
            }

            FileStream fs = null;
            System.IO.Stream outputStream = null;
            HttpWebResponse response2 = null;
            try
            {
                reqFile.Timeout = _downloadTimeout;
                response2 = (HttpWebResponse)reqFile.GetResponse();
                // The file is opened only after the server responds, so a failed request leaves no
                // new file; FileShare.Read lets other readers open it while it is being written.
                fs = new System.IO.FileStream(strReceivedFile, System.IO.FileMode.Create, FileAccess.Write, FileShare.Read, _downloadDiskWriteBufferSize);
                outputStream = response2.GetResponseStream();

                //read the response in 128K chunks and write each chunk to disk
                byte[] buf = new byte[128 * 1024];
                int numread = 0;

                do
                {
                   // The abort flag is checked under its lock before each chunk and cleared before
                   // throwing, so one abort request stops just one download and the next starts
                   // clean.
                   lock (_abortingLock)
                   {
                      if (_aborting)
                      {
                         _aborting = false;
                         throw new ConnectionAbortException();
                      }
                   }

                   numread = outputStream.Read(buf, 0, buf.Length);
                   // The loop ends when Read returns 0; writing that final zero-length chunk has
                   // no effect.
                   if (numread < 0)
                   {
                      throw new Exception(Resources.ExceptionStrings.GetString("StreamReadError"));
                   }
                   fs.Write(buf, 0, numread);
                   bytesRead += numread;

                   if (UpdateProgress != null)
                   {
                      // Progress is a percentage of totalBytes. Example: 65536 bytes read of
                      // 262144 gives 0.25 × 100 = 25.
                      UpdateProgress((int)(((double)bytesRead) / totalBytes * 100.0));
                   }
                }while (numread > 0);
            }

            finally
            {
                // The network stream, response and file are each closed only if they were opened,
                // in the reverse order of opening.
                if (outputStream != null) outputStream.Close();
                if (response2 != null) response2.Close();
                if (fs != null) fs.Close();
                if (timeBegin != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
                }
            }
        }//end function downloadfile

        /// <summary>
        /// Returns the open HTTP response for a whole download rather than saving it; the caller
        /// owns it and must close it.
        /// </summary>
        public HttpWebResponse GetDownloadFileStream(string strDownloadID, bool bIncludePayloadCRC)
        {
            string timeBegin = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                timeBegin = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", timeBegin);
            }

            CheckLoggedIn();
            if (string.IsNullOrEmpty(strDownloadID))
            {
                throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidParameters"), "DownloadFile"));
            }

            Uri serverUri = new Uri(_strURLBase);
            Uri sslUri = new Uri(serverUri.Scheme + Uri.SchemeDelimiter + serverUri.Host + @"/");
            string strRequestToDownload = null;
            if (!bIncludePayloadCRC)
            {
                strRequestToDownload = _strURLBase + @"/Handlers/VaultFileDownloadHandler.ashx?DownloadToken=" + strDownloadID;
            }
            else
            {
                // With bIncludePayloadCRC set, the query also carries CRC=1; otherwise only the
                // download token is sent.
                strRequestToDownload = _strURLBase + @"/Handlers/VaultFileDownloadHandler.ashx?DownloadToken=" + strDownloadID + "&CRC=1";
            }

            Uri requestURI = new Uri(strRequestToDownload);

            HttpWebRequest reqFile = (HttpWebRequest)HttpWebRequest.Create(requestURI.ToString());
            try
            {
                reqFile.Proxy = _clientService.Proxy;
                reqFile.Credentials = GetNetworkCredentials();
            }
            catch
            {
            }

            // add the auth cookie if the container doesn't hold it yet
            reqFile.CookieContainer = _clientService.CookieContainer;
            // As in DownloadFile, the auth cookie from the service's token is added at site root
            // when the shared container lacks it.
            if (reqFile.CookieContainer.GetCookies(sslUri)["_authHdr"] == null)
            {
               reqFile.CookieContainer.Add(new Cookie("_authHdr", _clientService.VaultAuthValue.Token, @"/", sslUri.Host));
            }

            HttpWebResponse response;
            reqFile.Timeout = _downloadTimeout;
            // The finish log line after this call is written only when GetResponse returns without
            // throwing.
            response = (HttpWebResponse)reqFile.GetResponse();

            if (timeBegin != null)
            {
                SimpleLogger.Log.WriteLine("connection", "{0} finished.", timeBegin);
            }
            return response;
        }

        /// <summary>
        /// Just get the webresponse of type HttpWebResponse from the file get handler on the server.
        /// </summary>
        /// <param name="strDownloadID"></param>
        public HttpWebResponse GetDownloadFileStream(string strDownloadID)
        {
            // No CRC parameter is added to the request URL.
            return GetDownloadFileStream(strDownloadID, false);
        }
        #endregion
    }//end class vaultconnection
}//end namespace

/*
 * Wraps calls to two web service proxies: _clientService handles labels, notification options,
 * merge-branch comment templates, folder rollback, object versions and tree lookups, and
 * _dragnetService handles items, comments, saved queries and at-a-glance data. It also makes
 * direct HTTP requests for attachment transfer. Most wrappers share one shape: optionally log a
 * started line under the "connection" log class, call the service inside try, turn a WebException
 * into a plain Exception built from GetNoServerMessage, and log finished in finally. Attachment
 * download and upload bypass the SOAP proxies and build an HttpWebRequest to pages under
 * _strDragnetServiceBase, reusing the client proxy, the network credentials and the Dragnet
 * service's cookie container. Download streams the response into a file, while upload only
 * prepares a POST request and returns it for the caller to send.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Text;
using VaultLib;
using VaultClientNetLib.ClientService;
using VaultClientNetLib.DragnetService;



using System.Security.Cryptography;

using MantisLib;





namespace VaultClientNetLib
{
    public partial class VaultConnection
    {

        // *****************************************************
        // Labels.
        // *****************************************************

        public Int32 FindLabels(FindLabelQueryRequest q, bool bUseExceptions, out VaultLabelItemX[] arLabelItems)
        {
            // The out array is cleared first so the caller's variable holds null unless the
            // service call assigns it, since an out parameter aliases the caller's variable.
            arLabelItems = null;

            String strMethod = String.Empty;

            // The reflection lookup of the method name and the started line happen only when the
            // "connection" log class is enabled, so they cost nothing when logging is off.
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            // Application in-use must be recorded in order to allow use of connection
            CheckLoggedIn();

            // The default of 1 is never returned here, because the service call either assigns
            // nRetVal or throws.
            int nRetVal = 1;

            try
            {
                // The label query goes straight to the client service, and its integer result and
                // the filled label array are passed back unchanged.
                nRetVal = _clientService.FindLabels(q, bUseExceptions, out arLabelItems);

            }
            catch (VaultAuthException)
            {
                // An authentication failure is rethrown as a plain Exception carrying the
                // localized AuthError text, without the original as inner exception. Every other
                // exception type propagates untouched.
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return nRetVal;

        }


        // *****************************************************
        // Save Branches Methods.
        // *****************************************************




        public void GetNotificationCriteriaOptions(int nRepID, out NotificationCriteriaOptions nco)
        {
            // nco is reset up front so it stays null if the service call throws, or if a SOAP
            // header fault is swallowed below before the call assigns it.
            nco = null;

            // strMethod is left null unless logging is enabled, and the finally block uses that
            // null check to decide whether to write the matching finished line.
            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            // This runs before the try, so anything CheckLoggedIn throws is not turned into the
            // no-server message and no finished line is logged.
            CheckLoggedIn();

            try
            {
                _clientService.GetNotificationCriteriaOptions(nRepID,out nco);
            }
            catch (WebException e)
            {
                // A transport-level failure becomes a plain Exception whose message comes from
                // GetNoServerMessage, and the WebException itself is not kept as inner exception.
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
            }
            finally
            {
                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }


        }


        /// <summary>
        /// Fetches the four changeset comment templates and the access flag in one call. All
        /// outputs are reset first, so when a SOAP header fault is swallowed the caller sees null
        /// templates, false and a return value of 1.
        /// </summary>
        public int GetMergeBranchesCommentTemplateInfo(out String strChangesetHeaderTemplate, out String strChangesetBodyTemplate, out String strChangesetFooterTemplate, out String strChangesetItemTemplate, out bool bAllowAccessChangesetCommentTemplate)
        {
            int nRetVal = 1;

            strChangesetHeaderTemplate = strChangesetBodyTemplate = strChangesetFooterTemplate = strChangesetItemTemplate = null;
            bAllowAccessChangesetCommentTemplate = false;
            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            CheckLoggedIn();

            try
            {
                // The return value comes from the service, and nRetVal keeps its initial 1 only on
                // the swallowed SoapHeaderException path.
                nRetVal = _clientService.GetMergeBranchesCommentTemplateInfo(out strChangesetHeaderTemplate, out strChangesetBodyTemplate, out strChangesetFooterTemplate, out strChangesetItemTemplate, out bAllowAccessChangesetCommentTemplate);
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
            }
            finally
            {
                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return nRetVal;
        }
        /// <summary>
        /// Passes the object and repository IDs, the source and target version and transaction IDs,
        /// the path and the transaction list to the client service, which fills vfd and
        /// listTxVersionInfos by reference. The resulting delta is then sorted by repository path.
        /// </summary>
        public int GetFolderRollbackInfo(long nObjID, int nRepID, long sourceObjVerID, long sourceTxID, long targetObjVerID, long targetTxID,String strRepositoryPath, List<long> listTxIDs, ref VaultFolderDelta vfd,   ref List<VaultTxVersionInfo> listTxVersionInfos) 
        {
            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }


            // This stays 1 only when a SoapHeaderException is swallowed, and in that case the sort
            // below is skipped as well.
            int nRetVal = 1;
            CheckLoggedIn();

            try
            {
                // vfd and listTxVersionInfos are ref parameters, so the service may replace the
                // caller's variables. A null vfd coming back skips the sort.
                nRetVal = _clientService.GetFolderRollbackInfo(nObjID, nRepID, sourceObjVerID,  sourceTxID, targetObjVerID, targetTxID, strRepositoryPath, listTxIDs, ref vfd, ref listTxVersionInfos);





                // sort all delta sub items by path (we could have already gotten a presorted list from the server above, but doing a check here helps prevent potential bugs from making it into the product)
                if (vfd != null)
                    vfd.SortAllDeltaSubItems(VaultFSObjectDelta.DeltaSortOrder.RepositoryPath);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
            }
            finally
            {
                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return nRetVal;

        }

        /// <summary>
        /// Builds a fresh VaultNameValueCollection for nvc and fills it from the jagged string
        /// array the client service returns for the given object version IDs.
        /// </summary>
        public void GetMaxObjectVersions(int nRepID, long [] nObjVerIDs, ref VaultNameValueCollection nvc)
        {
            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            CheckLoggedIn();

            try
            {
                // nv starts null and is filled by reference by the service call.
                String[][] nv = null;
                // nvc is replaced before the call, so the caller's original collection is dropped
                // even when the call fails. After a swallowed SoapHeaderException the caller holds
                // this new collection without any service data.
                nvc=new VaultNameValueCollection();

                _clientService.GetMaxObjectVersions(nRepID, nObjVerIDs,ref nv);
                // Conversion happens only after the service call returns normally.
                nvc.SetNameValuesByArray(nv);
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
            }
            finally
            {
                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }


        }






        // *****************************************************
        // Remote transaction methods
        // *****************************************************


        /// <summary>
        /// Find which elements are not found in the server tree structure
        /// </summary>
        /// <param name="nRepID">Repository ID</param>
        /// <param name="nTxID">The tx ID we are searching the tree structure in</param>
        /// <param name="arObjVerIDs">Array of the ObjVerIDs we are searching for within the tree structure</param>
        /// <param name="arFoundObjVerIDs">Array of booleans indicating whether each of the individual ObjVerIDs were found or not</param>
        /// <returns>0 if there are no problems and all ObjVerIDs were found within the tree</returns>
        public int FindObjVerIDChildrenInTreeStructure(int nRepID, long nTxID, long[] arObjVerIDs, out bool[] arFoundObjVerIDs)
        {
            // The method returns 1 with a null arFoundObjVerIDs when a SOAP header fault is
            // swallowed, and otherwise returns whatever the service gives back.
            int nRetVal = 1;
            arFoundObjVerIDs = null;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            CheckLoggedIn();

            try
            {
                nRetVal = _clientService.FindObjVerIDChildrenInTreeStructure(nRepID, nTxID, arObjVerIDs, out arFoundObjVerIDs);
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
            }
            finally
            {
                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return nRetVal;
        }


        // *****************************************************
        // Attachment Related Methods.
        // *****************************************************




        /// <summary>
        /// Downloads an attachment from an Dragnet item
        /// </summary>
        /// <param name="strReceivedFilePath">The path and the file the attachment is going to be saved as</param>
        /// <param name="bytesRead">The bytes read so far (for progress dialog)</param>
        public void DownloadDragnetAttachment(String msgID, string attID, string filename, ref string strReceivedFilePath, ref long bytesRead)
        {

            // The download validates msgID, picks the target path, builds a GET request with
            // proxy, credentials and session cookie, and then streams the body to disk in 128 KiB
            // chunks while advancing bytesRead.
            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            CheckLoggedIn();

            // A null or empty msgID is rejected before any request is built, with "DownloadFile"
            // substituted into the localized InvalidParameters message.
            if (string.IsNullOrEmpty(msgID))
                throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidParameters"), "DownloadFile"));

            // With no destination given, the file goes into the temp folder under the supplied
            // filename, and the chosen path flows back to the caller through the ref parameter.
            // For example, filename "log.txt" becomes Path.GetTempPath() combined with "log.txt".
            if (strReceivedFilePath == null)
            {
                strReceivedFilePath = Path.Combine(Path.GetTempPath(), filename);
            }

            Uri myUri = new Uri(_strDragnetServiceBase);
            Uri myCookieUri = new Uri(myUri.Scheme + Uri.SchemeDelimiter + myUri.Host + "/");


            // Bind at the specified port
            var rquri = new Uri(_strDragnetServiceBase + string.Format("/AttachmentDownload.aspx?msgid={0}&attid={1}&uid={2}", msgID, attID, _dragnetService.GetLoggedInUserID()));
            // rquri goes back to a string for WebRequest.Create, which yields an HttpWebRequest
            // for an http or https base, and that is what the cast requires.
            var myReq = (HttpWebRequest)WebRequest.Create(rquri.ToString());
            // Proxy and credentials come from the client service and GetNetworkCredentials. Any
            // exception while setting them is ignored, so the request goes out with whatever
            // defaults were already in place.
            try
            {
                if (this._clientService.Proxy != null)
                {
                    myReq.Proxy = this._clientService.Proxy;
                }

                myReq.Credentials = this.GetNetworkCredentials();
            }
            catch
            {
                // nothing to do here...
            }

            // The request reuses the Dragnet service's CookieContainer object itself, so cookies
            // received here, and the session cookie added below, are shared with later Dragnet
            // service calls.
            myReq.CookieContainer = _dragnetService.CookieContainer;
            // A _sessionHdr cookie holding the current Vault session ID is added only if the
            // container has none for the host root, so an existing one is never overwritten.
            if (myReq.CookieContainer.GetCookies(myCookieUri)["_sessionHdr"] == null)
            {
                myReq.CookieContainer.Add(new Cookie("_sessionHdr", _dragnetService.VaultAuthValue.VaultSessionID, "/", myCookieUri.Host));
            }
            myReq.Method = "GET";

            // These are declared outside the try so the finally block can close whichever of the
            // three were actually created.
            FileStream writeStream = null;
            System.IO.Stream receiveStream = null;
            HttpWebResponse myResp = null;

            try
            {
                // Timeout governs GetResponse, while reads from the response stream are bounded by
                // ReadWriteTimeout instead.
                myReq.Timeout = _downloadTimeout;            // Makes the timeout x seconds

                // HttpWebRequest throws WebException from GetResponse for error statuses. There is
                // no catch here, so it reaches the caller unchanged after the finally block runs.
                myResp = (HttpWebResponse)myReq.GetResponse();

                // A successful status other than 200 leaves the method without creating or writing
                // any file.
                if (myResp.StatusCode == HttpStatusCode.OK)
                {

                    // otherwise start with a new file - start the XFR
                    writeStream = new FileStream(strReceivedFilePath, FileMode.Create, FileAccess.Write, FileShare.Read, _downloadDiskWriteBufferSize);

                    // FileMode.Create above truncates an existing file at the path, FileShare.Read
                    // lets other readers open it during the transfer, and the disk buffer size
                    // comes from _downloadDiskWriteBufferSize.
                    receiveStream = myResp.GetResponseStream();


                    // Read may return fewer bytes than the buffer holds, so each write uses the
                    // count actually read rather than nBufferSize.
                    const int nBufferSize = (1 << 17);     // 131072
                    byte[] rgBuffer = new byte[nBufferSize];
                    int cbSize = 0;
                    do
                    {
                        // Read waits until data arrives or the body ends. A count of 0 marks the
                        // end, leads to a zero-length write, and exits the loop.
                        cbSize = receiveStream.Read(rgBuffer, 0, nBufferSize);

                        if (cbSize < 0)
                            throw new Exception(Resources.ExceptionStrings.GetString("StreamReadError"));

                        writeStream.Write(rgBuffer, 0, cbSize);
                        // bytesRead is added to, not reset, so a caller can keep a running total
                        // across calls. For example, starting at 1000 and receiving one
                        // 131072-byte chunk and one 500-byte chunk leaves 132572.
                        bytesRead += cbSize;

                    } while (cbSize > 0);
                }
            }
            finally
            {
                // Each resource is closed only if it was created, so a failure at any stage still
                // releases what was already acquired before the finished line is logged.
                if (receiveStream != null)
                    receiveStream.Close();

                if (myResp != null)
                    myResp.Close();

                if (writeStream != null)
                    writeStream.Close();


                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

        }


        /// <summary>
        /// Prepares an attachment upload but does not send it. The caller receives a POST
        /// HttpWebRequest aimed at AttachmentUpload.aspx and must write the body and read the
        /// response itself.
        /// </summary>
        public HttpWebRequest UploadDragnetAttachment(String msgid, String filename, String description)
        {
            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            CheckLoggedIn();

            // A null or empty msgid is rejected with "UploadFile" in the localized
            // InvalidParameters message.
            if (String.IsNullOrEmpty(msgid))
                throw new Exception(String.Format(Resources.ExceptionStrings.GetString("InvalidParameters"), "UploadFile"));

            // filename and description are percent-escaped before going into the query string, so
            // "my file.txt" becomes "my%20file.txt" and "&" becomes "%26" and cannot split the
            // query. Uri.EscapeDataString throws on null, so both values must be non-null.
            filename = Uri.EscapeDataString(filename);
            description = Uri.EscapeDataString(description);

            Uri myUri = new Uri(_strDragnetServiceBase);
            // This uses the same host-root cookie URI as the download, with port and path removed.
            Uri myCookieUri = new Uri(myUri.Scheme + Uri.SchemeDelimiter + myUri.Host + "/");

            // Bind at the specified port
            var rquri = new Uri(_strDragnetServiceBase + string.Format("/AttachmentUpload.aspx?msgid={0}&filename={1}&uid={2}&description={3}", msgid, filename, _dragnetService.GetLoggedInUserID(), description));
            var myReq = (HttpWebRequest)WebRequest.Create(rquri.ToString());
            // As in the download, failures while setting proxy or credentials are ignored.
            try
            {
                if (this._clientService.Proxy != null)
                {
                    myReq.Proxy = this._clientService.Proxy;
                }

                myReq.Credentials = this.GetNetworkCredentials();
            }
            catch
            {
                // nothing to do here...
            }

            // Sharing the Dragnet service's cookie container means the _sessionHdr cookie added
            // here persists for later requests that use that container.
            myReq.CookieContainer = _dragnetService.CookieContainer;
            if (myReq.CookieContainer.GetCookies(myCookieUri)["_sessionHdr"] == null)
            {
                myReq.CookieContainer.Add(new Cookie("_sessionHdr", _dragnetService.VaultAuthValue.VaultSessionID, "/", myCookieUri.Host));
            }
            // No content type, length or body is set here, so the caller has to supply them before
            // calling GetRequestStream.
            myReq.Method = "POST";




            // The finished line is written once the request is built, before any data has been
            // uploaded.
            if (strMethod != null)
                SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);

            return myReq;
        }




        /// <summary>
        /// Sends the item to the Dragnet service's AddItem2 by reference, so the caller's variable
        /// may be replaced by the instance the service returns. The service's integer result is
        /// returned.
        /// </summary>
        public int AddItem(ref MantisItem item)
        {

            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.AddItem2(ref item);

            }
            catch (WebException e)
            {
                // Only WebException is translated, into a plain Exception with the no-server
                // message. The remaining catch blocks use throw;, which keeps the original stack
                // trace, so SOAP and other exceptions reach the caller as thrown.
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }

        /// <summary>
        /// Passes the item and the new comment to the Dragnet service and returns its integer
        /// result. Here item is not passed by reference, so the caller's variable is never
        /// replaced.
        /// </summary>
        public int AddItemComment(MantisItem item, MantisItemComment comment)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.AddItemComment(item, comment);

            }
            catch (WebException e)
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
            catch (Exception)
            {
                throw;
            }

            finally
            {

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }



        /// <summary>
        /// Sends the modified item to the service's ModifyItem by value and returns its integer
        /// result. ModifyItem2 below calls the service's ModifyItem2 with the item by reference
        /// instead.
        /// </summary>
        public int ModifyItem(MantisItem item)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.ModifyItem(item);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }


        /// <summary>
        /// Like ModifyItem, but the item is passed by reference to the service's ModifyItem2, so
        /// the caller may get back a different instance.
        /// </summary>
        public int ModifyItem2(ref MantisItem item)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.ModifyItem2(ref item);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }





        /// <summary>
        /// Looks up one item by itemID. mifd is filled through the service's out parameter and the
        /// service's integer result is returned.
        /// </summary>
        public int ListItemFullDetails(int itemID, out MantisItemFullDetail mifd)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {

                retVal = this._dragnetService.ListItemFullDetails(itemID,out mifd);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }




        /// <summary>
        /// Fetches the MilestoneAaG array for pid through the service's out parameter, with the
        /// same exception handling as the other Dragnet wrappers.
        /// </summary>
        public int ListAtAGlance(int pid, out MilestoneAaG[] ataglance)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {

                retVal = this._dragnetService.ListAtAGlance(pid,out ataglance);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }



        /// <summary>
        /// Runs an item query with filter qf, forwarding bDetails unchanged. The matching items and
        /// the CloudColl come back as out parameters.
        /// </summary>
        public int DragnetQuery(MantisItemQueryFilter qf, bool bDetails, out MantisItemExpanded[] items, out CloudColl clouds)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            // The login check goes to the Dragnet service's own CheckLoggedIn, and it runs before
            // the try, so anything it throws is not translated or followed by a finished line.
            _dragnetService.CheckLoggedIn();

            try
            {
                retVal = this._dragnetService.QueryItems(qf, bDetails,out items, out clouds);
            }
            catch (WebException e)
            {
                // There is no general Exception catch here, but the effect matches the other
                // wrappers: anything other than WebException propagates as thrown.
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
                throw;
            }
            catch (SoapException)
            {
                throw;
            }


            finally
            {
                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }


        /// <summary>
        /// Sends an updated SavedQuery to the service's ModifyQuery and returns its integer result.
        /// </summary>
        public int ModifyDragnetQuery(SavedQuery sq)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.ModifyQuery(sq);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }

        /// <summary>
        /// This is the SavedQuery2 counterpart of ModifyDragnetQuery and calls the service's
        /// ModifyQuery2.
        /// </summary>
        public int ModifyDragnetQuery2(SavedQuery2 sq)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.ModifyQuery2(sq);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }
        /// <summary>
        /// Saves qf under queryname through the service's SaveQuery. sq is passed by reference, so
        /// the service can hand the stored query back in the caller's variable.
        /// </summary>
        public int SaveNewDragnetQuery(string queryname, MantisItemQueryFilter qf, ref SavedQuery sq)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.SaveQuery(queryname, qf, ref sq);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }


        /// <summary>
        /// Does the same as SaveNewDragnetQuery for the filter and query types with the 2 suffix,
        /// calling SaveQuery2.
        /// </summary>
        public int SaveNewDragnetQuery2(string queryname, MantisItemQueryFilter2 qf, ref SavedQuery2 sq)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                retVal = this._dragnetService.SaveQuery2(queryname, qf, ref sq);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }


        /// <summary>
        /// Loads saved query qid into query by reference. retVal is never assigned from the call,
        /// so the method returns 0 whenever no exception escapes and the result arrives only
        /// through query.
        /// </summary>
        public int GetSavedQuery(int qid, ref SavedQuery query)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                this._dragnetService.GetSavedQuery(qid, ref query);
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }




        /// <summary>
        /// This is the SavedQuery2 counterpart of GetSavedQuery, with the same fixed return of 0
        /// when no exception escapes.
        /// </summary>
        public int GetSavedQuery2(int qid, ref SavedQuery2 query)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {
                this._dragnetService.GetSavedQuery2(qid, ref query);
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }




        /// <summary>
        /// Lists the saved queries for pid into queries by reference. As with GetSavedQuery, the
        /// return value is 0 whenever no exception escapes, and the data arrives only through
        /// queries.
        /// </summary>
        public int ListSavedQueries(int pid, ref SavedQuery[] queries)
        {
            int retVal = 0;

            String strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethod);
            }

            try
            {

                this._dragnetService.ListSavedQueries(pid,ref queries);

            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (SoapHeaderException)
            {
                // handled elsewhere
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

                if (strMethod != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethod);
            }

            return retVal;
        }






    }
}

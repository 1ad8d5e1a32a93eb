#region Using Directives

using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Security;
using System.Threading;

using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Microsoft.Win32;

using System.Web.Services.Protocols;

using VaultLib;
using VaultClientNetLib.ClientService;
using Resources = VaultClientNetLib.Resources;

#endregion

namespace VaultClientNetLib
{
	public partial class VaultConnection
	{
        /// <summary>
        /// Told the percentage done of a download.
        /// </summary>
        public delegate void ProgressUpdateFunc(int percent);

        /// <summary>
        /// Read Download File From Stream
        /// VaultFile has been downloaded from the server and saved to disk in multiple packets.
        /// Read from the stream until all packets have been received (as indicated by header information).
        /// CRC is optional since this function has been used without CRC.
        /// </summary>
        /// <param name="inputStream">Get file by reading data from inputStream (HTTP body).</param>
        /// <param name="outputStream">Output - a copy of the uploaded file is written to outputStream.</param>
        /// <param name="fileToken">Output - To indicate the file.</param>
        /// <param name="totalBytes">Total number of bytes in all packets.</param>
        /// <param name="bytesRead">Read total number as of each packet.</param>
        /// <param name="UpdateProgress">A delegate method to update download progress bar in the GUI</param>
        /// <returns>Success - true means bytes were read from inputStream. False means Stream returned 0 bytes, the end of the stream was reached.</returns>
        public bool ReadDownloadFileFromStream(Stream inputStream, Stream outputStream, out string fileToken, long totalBytes, ref long bytesRead, VaultConnection.ProgressUpdateFunc UpdateProgress)
        {
            // The CRC is not computed and the value is discarded. This overload keeps the
            // behaviour for callers that never asked for a CRC.
            uint crc;
            return ReadDownloadFileFromStream(inputStream, outputStream, out fileToken, totalBytes, ref bytesRead, UpdateProgress, false, out crc);
        }

        /// <summary>
        /// Read Download File From Stream
        /// VaultFile has been downloaded from the server and saved to disk in multiple packets.
        /// Read from the stream until all packets have been received (as indicated by header information).
        /// CRC is optional since this function has been used without CRC.
        /// </summary>
        /// <param name="inputStream">Get file by reading data from inputStream (HTTP body).</param>
        /// <param name="outputStream">Output - a copy of the uploaded file is written to outputStream.</param>
        /// <param name="fileToken">Output - To indicate the file.</param>
        /// <param name="totalBytes">Total number of bytes in all packets.</param>
        /// <param name="bytesRead">Read total number as of each packet.</param>
        /// <param name="UpdateProgress">A delegate method to update download progress bar in the GUI.</param>
        /// <param name="bGetPayloadCRC">Whether to compute or ignore CRC of the file, which is the payload (bytes read from inputStream) because the file itself is not on the client.</param>
        /// <param name="nCRC">Output - CRC of payload during file download. If the file downloaded is pre-compressed, CRC is not of the file itself, it is of the payload -- the compressed file.</param>
        /// <returns>Success - true means bytes were read from inputStream. False means Stream returned 0 bytes, the end of the stream was reached.</returns>
        public bool ReadDownloadFileFromStream(Stream inputStream, Stream outputStream, out string fileToken, long totalBytes, ref long bytesRead, VaultConnection.ProgressUpdateFunc UpdateProgress, bool bGetPayloadCRC, out uint nCRC)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            VaultStreamHeader hdrV1 = null;
            bool bsrEndOfStream = false; //End of stream reached while reading packet headers. 
            nCRC = 0; //if bGetPayloadCRC == false - nCRC stays 0
            fileToken = null;

            RunningCRC32 calc_crc = null;
            if (bGetPayloadCRC)
            {
                calc_crc = new RunningCRC32();
                calc_crc.Begin(ref nCRC);
            }

            //Receive packets until all have been received
            do
            {
                VaultStreamHeader hdr = new VaultStreamHeader();
                try
                {
                    hdr.ReadFromStream(inputStream);
                }
                catch (EndOfStreamException)
                {
                    // End of stream while reading a header is the normal way to learn that no more
                    // data is coming. It is not an error, and the method then returns false with
                    // fileToken left null. End of stream in the middle of a packet body is
                    // different and throws.
                    bsrEndOfStream = true;
                    break;
                }
                //Retrieve header from stream
                hdrV1 = hdr as VaultStreamHeader;

                // The shared download buffer is reused for every packet. Because of this the
                // method is not meant to run on two threads at once on the same connection.
                _downloadBuffer.Initialize();

                // Read stream until all bytes for this packet have been received
                // Start with ZERO bytes sent and continue reading until value = DataSizeBytes
                long collected_bytes_read = 0; //The amount of bytes read from inputStream from Stream.Read, eventually read all the bytes in the packet.
                int packetBytesRead = 0;
                do
                {
                    // The abort check runs before every chunk read, so a cancel takes effect
                    // between chunks, not between whole files.
                    TestAbort();

                    // Guards packets with a zero-length body: no Read with a length of zero is
                    // issued, and the loop goes straight to the next header.
                    if (collected_bytes_read == hdrV1.DataSizeBytes)
                        break; //defensive programming

                    // Each read is capped at the buffer length and at the bytes still owed for
                    // this packet, so the stream is never read past the packet into the next
                    // header. Example: with a 65536-byte buffer and 100000 bytes left, 65536 are
                    // requested; with 3000 left, 3000 are requested. The subtraction is done in
                    // long and only cast to int once it is below the buffer length.
                    int stream_read_len = hdrV1.DataSizeBytes - collected_bytes_read >= _downloadBuffer.Length ? _downloadBuffer.Length : (int)(hdrV1.DataSizeBytes - collected_bytes_read);

                    //Get remainder of packet from stream
                    //Either "0" or a negative value indicates the stream has reached end
                    packetBytesRead = inputStream.Read(_downloadBuffer, 0, stream_read_len);
                    if (packetBytesRead > 0)
                    {
                        if(calc_crc != null)
                            calc_crc.Compute(_downloadBuffer, 0, (ulong)packetBytesRead, ref nCRC);

                        //Packet is written to the outputStream here.
                        outputStream.Write(_downloadBuffer, 0, packetBytesRead);
                        // track cumulative data read over all packets
                        bytesRead += packetBytesRead;
                        collected_bytes_read += packetBytesRead;
                        if (UpdateProgress != null)
                        {
                            // Percent of the whole download, not of this packet. bytesRead is
                            // cumulative across calls through the ref parameter. Example: 750000
                            // of 1000000 bytes gives 75. A totalBytes of zero makes the division
                            // non-finite, so the int value passed on is not meaningful.
                            UpdateProgress((int)(((double)bytesRead / (double)totalBytes) * (double)100));
                        }
                    }
                    else if (packetBytesRead == 0)
                    {
                        throw new EndOfStreamException("While reading a file download from the server, end of stream reached while reading file part!");
                    }
                    else // packetBytesRead < 0
                    {
                        throw new EndOfStreamException(string.Format("While reading a file download from the server, Stream.Read() returned a negative number: {0}", packetBytesRead));
                    }
                } while (packetBytesRead > 0);
            //Compare the number of parts read to the total number Expected 	
            //Keep reading until the server is finished sending parts
            } while (hdrV1.PartNumber != hdrV1.TotalParts);
            
            // The token is taken from the last header read, and only when every packet arrived. A
            // caller that sees false must not use fileToken.
            if (!bsrEndOfStream)
                fileToken = hdrV1.FileToken;
            // calc_crc exists only when bGetPayloadCRC is true, so this guard must match the one
            // that created it.
            if(bGetPayloadCRC)
                calc_crc.End(ref nCRC);

            if (strMethod != null)
            {
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
            }

            return !bsrEndOfStream;
        }

        /// <summary>
        /// Tells the server the download session is finished. A SOAP header fault is swallowed, and
        /// network failures come back as a plain Exception with the no-server message.
        /// </summary>
        public void EndDownloadFiles(string strDownloadID)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();

            try
            {
                _clientService.EndDownloadFiles(strDownloadID);

            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }
        
        /// <summary>
        /// Marshall an http WebRequest through which a file will be uploaded.
        /// It is the caller's responsibility to write the file's bytes to the request stream.
        /// </summary>
        /// <param name="strID">
        /// strID is param is used as the name of String type key, In methods like UploadPackageFile(), the key value is usually 'ShelveToken'.
        /// In methods like UploadFile(), the key value is usually 'TxToken'. Hence the name strID for generic purpose.
        /// </param>
        /// <param name="fileToken">File being uploaded</param>
        /// <returns>An http web request the caller should write the file stream to.</returns>
        public HttpWebRequest UploadFile(string strID, string fileToken, bool bShelve)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();

            //validate parms
            if (string.IsNullOrEmpty(strID))
                throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidParameters"), "UploadFile"));

            Uri uri = new Uri(_strURLBase);
            // The cookie scope uses only the scheme and host, so the auth cookie covers the whole
            // host and not just the virtual directory in _strURLBase.
            Uri rootUrl = new Uri(uri.Scheme + Uri.SchemeDelimiter + uri.Host + "/");

            //file handling url
            string strHandler = "/Handlers/VaultFileUploadHandler.ashx?";
            if (bShelve)
                strHandler += "ShelveToken={0}&FileToken={1}";
            else
                strHandler += "TxToken={0}&FileToken={1}";

            // The tokens are placed into the query string without URL-encoding, so they must
            // already be URL-safe.
            Uri fileHandlerUri = new Uri(_strURLBase + string.Format(strHandler, strID, fileToken));

            HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(fileHandlerUri.ToString());

            // Failing to set the proxy or credentials is ignored, and the request goes out with
            // the defaults.
            try
            {
                request.Proxy = _clientService.Proxy;
                request.Credentials = GetNetworkCredentials();
            }
            catch
            {
            }

            request.CookieContainer = _clientService.CookieContainer;
            // The request shares the SOAP client's cookie container. The auth token is added only
            // when no _authHdr cookie exists for the host, so a cookie the service has already set
            // is not replaced.
            if (request.CookieContainer.GetCookies(rootUrl)["_authHdr"] == null)
                request.CookieContainer.Add(new Cookie("_authHdr", _clientService.VaultAuthValue.Token, "/", rootUrl.Host));

            // Only the method is set here. The caller supplies the content and gets the response.
            request.Method = "POST";
            
            if (strMethod != null)
            {
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
            }

            return request;
        }

        /// <summary>
        /// Upload inside a transaction; the token goes out as TxToken.
        /// </summary>
        public HttpWebRequest UploadFile(string strTxID, string fileToken)
        {
            return UploadFile(strTxID, fileToken, false);
        }

        /// <summary>
        /// Commits or otherwise ends the transaction, depending on nAction. A ping thread runs
        /// during the blocking call. A swallowed SOAP header fault leaves ret at 1 and leaves the
        /// ref outputs as the service left them.
        /// </summary>
        public int EndTx(string strTxID, ref long nNewRevision, ref VaultResponseItem[] responses, int nAction, ref VaultDateTime txBeginDate)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();

            int ret = 1;
            // Setup ping thread
            try
            {
                Thread thrd;
                PingThread pingObject;
                if (!PingThread.CreateThreadInstance(out thrd, out pingObject))
                {
                    throw new Exception(Resources.ExceptionStrings.GetString("ErrorCreatingPingThread"));
                }

                pingObject.Url = this._strURLBase + "/VaultService.asmx";
                pingObject.Connection = this;

                // Run the PingThread
                thrd.Name = "EndTxPing";
                thrd.Start();

                try
                {
                    // Now begin the ending of the tx
                    // Doing this on the main thread 'cause it's a blocking synchronous call
                    ret = _clientService.EndTx(strTxID, nAction, out txBeginDate, out nNewRevision, out responses);
                }
                finally
                {
                    // tell the thread to exit
                    if (pingObject != null)
                    {
                        // Runs even if EndTx throws, so the ping thread is told to stop on every
                        // path.
                        pingObject.SetExitFlag();
                    }
                }

                // This checks the token passed in, only after the call has already run.
                if (string.IsNullOrEmpty(strTxID))
                    throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidResults"), "EndTx"));

            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }

            return ret;
        }

        public void CheckOut(int nRepID, ref VaultRequestCheckOut[] requests)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                _clientService.CheckOutFiles(nRepID, ref requests);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        public void UndoCheckOut(int nRepID, ref VaultRequestUndoCheckOut[] requests)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                _clientService.UndoCheckOut(nRepID, ref requests);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        public void GetRepositoryOptions(int nRepID, ref VaultRepositoryOptions options)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                // A new options object is built with only RepID set. Whatever the caller passed in
                // is replaced.
                options = new VaultRepositoryOptions();
                options.RepID = nRepID;
                _clientService.GetRepositoryOptions(ref options);
				
				// In this brand the bug-tracking app is always Jira, whatever the server reports.
				if (Brander.IsVaultPro())
				{
					_bugApp = BugTrackingApp.Jira;
				}
				else
				{
				// The service may return null through the ref parameter. In that case the earlier
				// _bugApp is kept.
				if (options != null)
					_bugApp = (VaultLib.BugTrackingApp)options.BugTrackingApp;
				}
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        public void GetOptions(int nCatID, ref string[] nameArray, ref string[] valueArray)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                _clientService.GetUserOptions(nCatID, ref nameArray, ref valueArray);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        /// <summary>
        /// Gets the user options and the notification criteria options.
        /// </summary>
        /// <param name="nRepID"></param>
        /// <param name="nCatID"></param>
        /// <param name="nvc"></param>
        /// <param name="nco"></param>
        public void GetOptionsEx(int nRepID, int nCatID, out System.Collections.Specialized.NameValueCollection nvc, ref VaultLib.NotificationCriteriaOptions nco)
        {
            nvc = new NameValueCollection();
            string strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                string[] optNames;
                string[] optValues;
                // Options are copied only when the service returns 0. Otherwise nvc stays empty,
                // yet nco may still have been changed by the ref call.
                int retCode = _clientService.GetUserOptionsEx(nRepID, nCatID, out optNames, out optValues, ref nco);
                if (retCode == 0)
                {
                    if (optNames != null && optNames.Length > 0)
                    {
                        for (int i = 0; i < optNames.Length; ++i)
                        {
                            // optValues is assumed to be at least as long as optNames.
                            // NameValueCollection.Add joins a repeated name into one
                            // comma-separated value.
                            nvc.Add(optNames[i], optValues[i]);
                        }
                    }
                }    
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }

        }

        public void SetOptions(int nCatID, string[] nameArray, string[] valueArray)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                _clientService.SetUserOptions(nCatID, nameArray, valueArray);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        /// <summary>
        /// Saves user options and notification criteria in a single service call.
        /// </summary>
        public void SetOptions(int nRepID, int nCatID, string[] nameArray, string[] valueArray, UpdateNotificationCriteriaOptions unco)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                _clientService.SetUserOptionsAndNotificationCriteria(nRepID, nCatID, nameArray, valueArray, unco);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }
        
        /// <summary>
        /// Starts a history query from a saved favorite. The server returns a query token that
        /// HistoryFetch and HistoryEnd take next.
        /// </summary>
        public void HistoryFavoriteBegin(ref VaultHistoryFavorite vhFav, int nRowLimit, ref int nRowsRetrieved, ref string strQryToken)
        {
            string strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();

            // Setup ping thread
            Thread thrd = null;
            PingThread pingObject = null;

            try
            {
                if (!PingThread.CreateThreadInstance(out thrd, out pingObject))
                {
                    throw new Exception(Resources.ExceptionStrings.GetString("ErrorCreatingPingThread"));
                }

                pingObject.Url = this._strURLBase + "/VaultService.asmx";
                pingObject.Connection = this;

                // Run the PingThread
                thrd.Name = "HistoryFavoriteBeginPing";
                thrd.Start();

                // Now begin the history query
                // Doing this on the main thread 'cause it's a blocking synchronous call
                _clientService.BeginHistoryFavoriteQuery(ref vhFav, nRowLimit, ref nRowsRetrieved, ref strQryToken);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                // tell the thread to exit
                if (pingObject != null)
                {
                    // The stop is in the outer finally, so the thread is told to stop even when a
                    // SOAP fault is swallowed. pingObject is null when creating the thread failed.
                    pingObject.SetExitFlag();
                }

                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        /// <summary>
        /// Same pattern as HistoryFavoriteBegin, but the query is given directly as a request.
        /// </summary>
        public void HistoryBegin(VaultHistoryQueryRequest reqHQ, int nRowLimit, ref int nRowsRetrieved, ref string strQryToken)
        {
            string strMethod = null;
            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();

            // Setup ping thread
            Thread thrd = null;
            PingThread pingObject = null;

            try
            {
                if (!PingThread.CreateThreadInstance(out thrd, out pingObject))
                {
                    throw new Exception(Resources.ExceptionStrings.GetString("ErrorCreatingPingThread"));
                }

                pingObject.Url = this._strURLBase + "/VaultService.asmx";
                pingObject.Connection = this;

                // Run the PingThread
                thrd.Name = "HistoryBeginPing";
                thrd.Start();

                // Now begin the history query
                // Doing this on the main thread 'cause it's a blocking synchronous call
                _clientService.BeginHistoryQuery(reqHQ, nRowLimit, ref nRowsRetrieved, ref strQryToken);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                // tell the thread to exit
                if (pingObject != null)
                {
                    pingObject.SetExitFlag();
                }

                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        /// <summary>
        /// Fetches the rows from nStart to nEnd of an open query, by its token.
        /// </summary>
        public void HistoryFetch(string strQryToken, int nStart, int nEnd, ref VaultHistoryItem[] items)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                _clientService.GetHistoryQueryItems(strQryToken, nStart, nEnd, ref items);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }
        /// <summary>
        /// Releases the server-side query. Call it once fetching is done.
        /// </summary>
        public void HistoryEnd(string strQryToken)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            try
            {
                _clientService.EndHistoryQuery(strQryToken);
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }
        /// <summary>
        /// The out values are cleared first, to a null token and zero counts until the server
        /// fills them.
        /// </summary>
        public void BeginLabelQuery(int nRepID, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, bool bGetFileItems, bool bGetFolderItems, long nRowLimit, out long nRowsRetrievedInherited, out long nRowsRetrievedRecursive, out string strQryToken)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();

            nRowsRetrievedInherited = 0;
            nRowsRetrievedRecursive = 0;
            strQryToken = null;

            // Setup ping thread
            try
            {
                Thread thrd;
                PingThread pingObject;
                if (!PingThread.CreateThreadInstance(out thrd, out pingObject))
                {
                    throw new Exception(Resources.ExceptionStrings.GetString("ErrorCreatingPingThread"));
                }

                pingObject.Url = this._strURLBase + "/VaultService.asmx";
                pingObject.Connection = this;

                // Run the PingThread
                thrd.Name = "BeginLabelQueryPing";
                thrd.Start();
                // Now begin the label query -- Doing this on the main thread 'cause it's a blocking synchronous call
                //Convert booleans into a flag
                ushort item_flags = (ushort)((bGetFileItems == true ? 2 : 0) | (bGetFolderItems == true ? 1 : 0));
                try
                {
                    _clientService.BeginLabelQuery(nRepID, strItemPath, nObjID, bGetRecursive, bGetInherited, item_flags,
                                                   nRowLimit, out nRowsRetrievedInherited,
                                                   out nRowsRetrievedRecursive, out strQryToken);
                }
                finally
                {
                    //Shut down pingThread
                    // tell the thread to exit
                    if (pingObject != null)
                    {
                        pingObject.SetExitFlag();
                    }
                }
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
                throw;
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        /// <summary>
        /// Int overload for callers that use 32-bit counts.
        /// </summary>
        public void BeginLabelQuery(int nRepID, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, bool bGetFileItems, bool bGetFolderItems, int nRowLimit, out int nRowsRetrievedInherited, out int nRowsRetrievedRecursive, out string strQryToken)
        {
            long rowsRetrievedInherited = 0;
            long rowsRetrievedRecursive = 0;
            BeginLabelQuery(nRepID, strItemPath, nObjID, bGetRecursive, bGetInherited, bGetFileItems, bGetFolderItems, nRowLimit, out rowsRetrievedInherited, out rowsRetrievedRecursive, out strQryToken);
            //a count that can't be converted is returned as -1
            try
            {
                // A long cast to int in an unchecked context wraps rather than throws. In that
                // case the catch sets -1 only when the build checks arithmetic.
                nRowsRetrievedInherited = (int)rowsRetrievedInherited;
            }
            catch
            {
                nRowsRetrievedInherited = -1;
            }
            try
            {
                nRowsRetrievedRecursive = (int)rowsRetrievedRecursive;
            }
            catch
            {
                nRowsRetrievedRecursive = -1;
            }
        }

        public void GetLabelQueryItems_Main(string strQryToken, long nBegin, long nEnd, out VaultLabelItemX[] vliItems)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            vliItems = null; //clear

                try
                {
                    // Selector 1 reads the inherited (main) result set of the label query.
                    _clientService.GetLabelQueryItems(strQryToken, 1, nBegin, nEnd, out vliItems);
                }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        public void GetLabelQueryItems_Recursive(string strQryToken, long nBegin, long nEnd, out VaultLabelItemX[] vliItems)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            vliItems = null; //clear

                try
                {
                    // Selector 2 reads the recursive result set of the same query token.
                    _clientService.GetLabelQueryItems(strQryToken, 2, nBegin, nEnd, out vliItems);
                }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
        }

        /// <summary>
        /// Opens a transaction. rc stays 1 if a SOAP header fault is swallowed. An empty
        /// transaction id from the server is treated as a failed result.
        /// </summary>
        public int BeginTx(int nRepID, ref VaultRequestItem[] requests, ref string strTxID, string comment)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            int rc = 1;
            try
            {
                rc = _clientService.BeginTx(nRepID, comment, ref requests, out strTxID);

                if (string.IsNullOrEmpty(strTxID))
                    throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidResults"), "BeginTx"));
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
            return rc;
        }

        /// <summary>
        /// Like BeginTx, but the start date and the user are supplied so the import can record
        /// them.
        /// </summary>
        public int BeginTx_Import(int nRepID, VaultDateTime dtgBegin, int nUserID, ref VaultRequestItem[] requests, ref string strTxID, string comment)
        {
            string strMethod = null;

            if (SimpleLogger.Log.IsClassEnabled(LogClassName.Connection))
            {
                strMethod = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} started.", strMethod);
            }

            CheckLoggedIn();
            int rc = 1;

            try
            {
                rc = _clientService.BeginTxImport(nRepID, dtgBegin, nUserID, comment, ref requests, out strTxID);

                if (string.IsNullOrEmpty(strTxID))
                    throw new Exception(string.Format(Resources.ExceptionStrings.GetString("InvalidResults"), "BeginTx_Import"));
            }
            catch (System.Net.WebException eW)
            {
                throw new Exception(GetNoServerMessage(eW));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strMethod != null)
                {
                    SimpleLogger.Log.WriteLine(LogClassName.Connection, "{0} finished.", strMethod);
                }
            }
            return rc;
        }
    }
}

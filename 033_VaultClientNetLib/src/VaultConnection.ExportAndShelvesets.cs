/*
 * Forwards repository export, external-source, shelveset, notification, plugin, merge-marker and
 * find-in-files requests from the connection to the `_adminService` or `_clientService` proxy,
 * passing arguments and out/ref results straight through. Most methods follow one pattern: log a
 * start line when the "connection" log class is enabled, call CheckLoggedIn, make the service
 * call, and log a matching finish line in a finally block. Where a method catches WebException,
 * GetNoServerMessage turns it into a plain Exception whose message chains the server-unavailable
 * text with up to three exception messages. The methods that do not follow the pattern are Ping,
 * ValidateSession and Proxy, which skip the login check, and the find-in-files methods, which
 * translate auth failures instead. Shelveset saving is split into BeginSaveShelveSet and
 * EndSaveShelveSet, linked by the identifier string that Begin returns.
 */
using System;
using System.Reflection;
using System.Net;
using VaultLib;

using Resources = VaultClientNetLib.Resources;
using System.Xml.Serialization;
using VaultClientNetLib.ClientService;

namespace VaultClientNetLib
{
    public partial class VaultConnection
    {
        /// <summary>
        /// Asks the admin service for the change set of repository `nRepID` between two revisions,
        /// for a folder export, and hands it back through `rd`.
        /// </summary>
        public void GetRepositoryDeltaForFolderExport(int nRepID,
                                                      long nSrcRevision,
                                                      long nDestRevision,
                                                      out VaultRepositoryDelta rd)
        {
              // methodName stays null unless the "connection" class is enabled, and the finally
              // block tests it so a finish line is written only when a start line was written;
              // every logged method below repeats this.
              string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            // The login check runs before the try, so if it throws, no finish line is logged and
            // no service call is made.
            this.CheckLoggedIn();

            try
            {
                _adminService.GetRepositoryDeltaForFolderExport(nRepID, nSrcRevision, nDestRevision, out rd);
            }
            catch (WebException webex)
            {
                // The new exception carries only the built message text; the original WebException
                // is not attached as the inner exception.
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                // SOAP header faults, SOAP faults and every other exception propagate to the
                // caller unchanged; only WebException is rewrapped.
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }     
        }

        /// <summary>
        /// Fetches the label promotions for label `nLabelID` in repository `nRepID` from the admin
        /// service, for a folder export.
        /// </summary>
        public void GetLabelPromotionsForFolderExport(int nRepID,
                                                      long nLabelID,
                                                      out VaultLabelPromotion[] vlp)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();

            try
            {
                // The service fills `vlp` directly, so the caller receives whatever array the
                // proxy produced, which may be null or empty.
                _adminService.GetLabelPromotionsForFolderExport(nRepID, nLabelID, out vlp);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
        }

        /// <summary>
        /// Returns the user id, login, change-set comment and item history of transaction `nTxID`,
        /// forwarded to the admin service method GetTxItemDetailForFolderExport. Unlike its
        /// neighbours, it catches only WebException and SOAP header faults.
        /// </summary>
        public void GetTxDetailForFolderExport(int nRepID, long nTxID, out Int32 nTxUserID, out string strTxUserLogin, out string strChangeSetComment, out VaultTxDetailHistoryItem[] vtdhiItems)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }

            // The out values get defaults (-1, empty strings, null) before the login check. Out
            // parameters alias the caller's variables, so those variables already hold these
            // defaults if CheckLoggedIn throws.
            nTxUserID = -1;
            strTxUserLogin = strChangeSetComment = String.Empty;
            vtdhiItems = null;
            this.CheckLoggedIn();

            try
            {
                // On success, the service overwrites all four defaults.
                _adminService.GetTxItemDetailForFolderExport(nRepID, nTxID, out nTxUserID, out strTxUserLogin, out strChangeSetComment, out vtdhiItems);
            }
            catch (WebException webex)
            {
                // Any exception other than WebException and SoapHeaderException, including a
                // general SoapException, passes through untouched, because no other catch clause
                // exists here.
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
        }

        /// <summary>
        /// Looks up the parent folder paths for object version `nObjVerID` at transaction `nTxID`,
        /// using the admin service method GetParentPathsFromFolderEntriesByObjVerID.
        /// </summary>
        public void GetParentPathsFromFolderEntries(int nRepID, long nObjVerID, long nTxID, out VaultFolderDelta[] vfDeltas)
        {
            // The out array is nulled first, so the caller's variable is null if the login check
            // throws before the service runs.
            vfDeltas = null;

            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();

            try
            {
                // The object version id is passed in as `nObjVerID`, and the service returns the
                // folder deltas in `vfDeltas`.
                _adminService.GetParentPathsFromFolderEntriesByObjVerID(nRepID, nObjVerID, nTxID,
                                                                                         out vfDeltas);

            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
        }

		/// <summary>
		/// Reads external-source properties for `path` in repository `nRepID` from the client
		/// service, not the admin service.
		/// </summary>
		public void GetExternalProperties(int nRepID, string path, out VaultItemExternInfo externInfo)
		{
			// `externInfo` is cleared before logging and the login check, so a failure before the
			// call leaves the caller's variable null.
			externInfo = null;

			string methodName = null;

			if (SimpleLogger.Log.IsClassEnabled("connection"))
			{
				methodName = MethodInfo.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
			}

			this.CheckLoggedIn();

			try
			{
				// `path` is forwarded unchanged; this method does not check or normalise it.
				_clientService.GetExternalProperties(nRepID, path, out externInfo);

			}
			catch (WebException webex)
			{
				throw new Exception(GetNoServerMessage(webex));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException shex)
			{
				throw;
			}
			catch (System.Web.Services.Protocols.SoapException spex)
			{
				throw;
			}
			catch (Exception e)
			{
				throw;
			}
			finally
			{
				if (methodName != null)
				{
					SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
				}
			}
		}

		/// <summary>
		/// Retrieves external history entries for `path` through the client service; its error
		/// handling matches GetExternalProperties.
		/// </summary>
		public void QueryExternalHistory(int nRepID, string path, out VaultExternalHistoryItem[] historyResults)
		{
			// Starts from a null result so the caller's array is null if CheckLoggedIn throws.
			historyResults = null;

			string methodName = null;

			if (SimpleLogger.Log.IsClassEnabled("connection"))
			{
				methodName = MethodInfo.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
			}

			this.CheckLoggedIn();

			try
			{
				// An empty or null result array comes straight from the service and is not
				// replaced here.
				_clientService.QueryExternalHistory(nRepID, path, out historyResults);
			}
			catch (WebException webex)
			{
				throw new Exception(GetNoServerMessage(webex));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException shex)
			{
				throw;
			}
			catch (System.Web.Services.Protocols.SoapException spex)
			{
				throw;
			}
			catch (Exception e)
			{
				throw;
			}
			finally
			{
				if (methodName != null)
				{
					SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
				}
			}
		}

        /// <summary>
        /// Registers an external source through the admin service. Because `source` is passed by
        /// ref, the service can replace the caller's object with the one it returns.
        /// </summary>
        public void AddExternalSource(ref VaultExternalSource source)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();

            try
            {
                // The ref parameter is passed straight through, so the caller sees whatever object
                // the proxy assigns after the call.
                _adminService.AddExternalSource(ref source);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
        }


		/// <summary>
		/// Asks the client service to confirm the current session. It does not call CheckLoggedIn
		/// and does not convert WebException, so every failure, network errors included, reaches
		/// the caller as thrown.
		/// </summary>
		public void ValidateSession()
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                // No result is returned; a session that fails validation surfaces only as an
                // exception from the proxy.
                _clientService.ValidateSession();
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
        }

        /// <summary>
        /// Exposes the client service's web proxy setting. Only `_clientService` is read or written
        /// here; `_adminService` is not touched.
        /// </summary>
        public System.Net.IWebProxy Proxy
        {
            get
            {
                return _clientService.Proxy;
            }
            set
            {
                // The assignment goes directly to the proxy object, so it affects later
                // client-service calls made through this connection.
                _clientService.Proxy = value;
            }
        }

        /// <summary>
        /// Builds one message from the localized "NoMoreServerAtURL" text followed by the
        /// WebException message and, when present, its inner and inner-inner messages. Messages are
        /// joined with no separator and deeper levels are ignored; for example, a WebException
        /// wrapping one inner exception yields resource text + outer message + inner message.
        /// </summary>
        private string GetNoServerMessage(WebException webex)
        {
            string msg = Resources.ExceptionStrings.GetString("NoMoreServerAtURL");
            msg += webex.Message;
            // Each level is tested for null before its Message is read, so a WebException without
            // an inner exception yields just the resource text plus its own message.
            if (webex.InnerException != null)
            {
                msg += webex.InnerException.Message;
                if (webex.InnerException.InnerException != null)
                {
                    msg += webex.InnerException.InnerException.Message;
                }
            }
            return msg;
        }

		/// <summary>
		/// Contacts the server without a login check and never throws what the service call raises,
		/// so callers cannot tell success from failure by exceptions. If `_clientService` is null,
		/// only the log lines are written.
		/// </summary>
		public void Ping()
		{
			string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
			if (_clientService != null)
			{
				try
				{
					// We need to adjust the web service timeout here because of known timeouts with the VaultLogin and Ping web methods.
					int timeoutMsec = 0;
					bool timeoutHasBeenAdjusted = false;
					// The cap is compared with the proxy's Timeout in milliseconds.
					const long maxPingTimeout = 120000;  // 120 seconds
					// Timeout is changed only when it exceeds the cap. For example, 300000 ms is
					// lowered to 120000 for the ping and later restored, while 100000 ms is left
					// as is.
					if (_clientService.Timeout > maxPingTimeout)
					{
						timeoutHasBeenAdjusted = true;
						// The original value is kept so the finally block can put it back.
						timeoutMsec = _clientService.Timeout;
						// The cast cannot overflow because the constant 120000 fits in an int.
						_clientService.Timeout = (int)maxPingTimeout;  // Limit to 2 minutes for this Ping
					}
					try
					{
						// If this throws, the inner finally restores the timeout before the outer
						// catch discards the exception.
						_clientService.Ping();
					}
					finally
					{
						// The flag ensures the timeout is written back only when it was lowered,
						// leaving an unchanged timeout alone.
						if (timeoutHasBeenAdjusted)
						{
							// restore the timeout to the original value
							_clientService.Timeout = timeoutMsec;
						}
					}

				}
				catch (Exception)
				{
					// Don't throw to the caller if it's just that the server is unavailable
				}
			}
			// The finish line is written outside a finally, but it is still reached after a failed
			// ping because the catch above absorbs the error.
			if (methodName != null)
			{
				SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
			}
		}

        /// <summary>
        /// Starts saving shelveset `ss` on the client service and returns the service's result code
        /// together with an identifier string in `strShelveID`. `replace` is forwarded as is. That
        /// identifier is what EndSaveShelveSet takes.
        /// </summary>
        public Int32 BeginSaveShelveSet(ShelvesetDetails ss, bool replace, out string strShelveID)
        {
            // The identifier is set to empty before anything can throw, so a failed login check
            // leaves the caller with an empty string rather than a stale value.
            strShelveID = String.Empty;
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            // The local starts at 1 and is overwritten by the service's code on a successful call.
            Int32 resultCode = 1;
            this.CheckLoggedIn();
            try
            {

                // The service assigns both the result code and `strShelveID`.
                resultCode = _clientService.BeginSaveShelveSet(ss, replace, out strShelveID);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Completes a save begun by BeginSaveShelveSet, using the identifier string that Begin
        /// produced, and returns the service's result code plus the numeric shelveset id in `ssid`.
        /// </summary>
        public Int32 EndSaveShelveSet(string strShelveID, out Int64 ssid)
        {
            // `ssid` starts at 0, so the caller's variable holds 0 if the login check throws.
            ssid = 0;
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            Int32 resultCode = 1;
            this.CheckLoggedIn();
            try
            {

                // Pass the same `strShelveID` that BeginSaveShelveSet returned; this method does
                // not validate it.
                resultCode = _clientService.EndSaveShelveSet(strShelveID, out ssid);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Starts a download of shelved files from shelveset `ssid` in repository `repid`.
        /// `requests` and `downloadId` are ref parameters, so the service can update the caller's
        /// request array and download id.
        /// </summary>
        public Int32 BeginDownloadShelvedFiles(int repid, Int64 ssid, ref VaultRequestGetShelvedFile[] requests, ref string downloadId)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            Int32 resultCode = 1;
            this.CheckLoggedIn();
            try
            {

                // `downloadId` goes in as the caller set it and comes back as the service set it.
                resultCode = _clientService.BeginDownloadShelvedFiles(repid, ssid, ref requests, ref downloadId);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

		/// <summary>
		/// Starts a download of external files for repository `repid`, in the same way as
		/// BeginDownloadShelvedFiles but without a shelveset id.
		/// </summary>
		public Int32 BeginDownloadExternalFiles(int repid, ref VaultRequestGetExternalFile[] requests, ref string downloadId)
		{
			string methodName = null;

			if (SimpleLogger.Log.IsClassEnabled("connection"))
			{
				methodName = MethodInfo.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
			}
			Int32 resultCode = 1;
			this.CheckLoggedIn();
			try
			{

				// The request array and download id are passed by ref, so any changes the proxy
				// makes reach the caller.
				resultCode = _clientService.BeginDownloadExternalFiles(repid, ref requests, ref downloadId);
			}
			catch (WebException webex)
			{
				throw new Exception(GetNoServerMessage(webex));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException shex)
			{
				throw;
			}
			catch (System.Web.Services.Protocols.SoapException spex)
			{
				throw;
			}
			catch (Exception e)
			{
				throw;
			}
			finally
			{
				if (methodName != null)
				{
					SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
				}
			}
			return resultCode;
		}

        /// <summary>
        /// Ends a download identified by `downloadId` and returns the service's result code.
        /// </summary>
        public Int32 EndDownloadShelvedFiles(string downloadId)
        {
            
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            Int32 resultCode = 1;
            this.CheckLoggedIn();
            try
            {

                // This calls the service's EndDownloadFiles rather than a shelveset-specific
                // method, passing only the download id.
                resultCode = _clientService.EndDownloadFiles(downloadId);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

		/// <summary>
		/// Fills `ssSummaries` with the shelveset summaries the client service returns for user
		/// `userid` and repository `repid`, and returns the service's result code.
		/// </summary>
		public Int32 GetShelvesetList(Int32 userid, Int32 repid, ref ShelvesetSummary[] ssSummaries)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {

                // Because `ssSummaries` is passed by ref, the service may replace the caller's
                // array; whatever the caller passed in goes to the service as is.
                resultCode = _clientService.GetShelveSetList(userid, repid, ref ssSummaries);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Loads the details of shelveset `ssName` for the given user and repository into
        /// `ssDetails`, and returns the service's result code.
        /// </summary>
        public Int32 GetShelvesetDetails(Int32 userid, Int32 repid, string ssName, ref ShelvesetDetails ssDetails)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {

                // The caller's `ssDetails` object is sent by ref, so the service can replace it
                // with the object it returns.
                resultCode = _clientService.GetShelveSetDetails(userid, repid, ssName, ref ssDetails);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Deletes shelveset `ssName` for the given user and repository on the client service, and
        /// returns the service's result code.
        /// </summary>
        public Int32 DeleteShelveset(Int32 userid, Int32 repid, string ssName)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {

                resultCode = _clientService.DeleteShelveSet(userid, repid, ssName);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Convenience overload: renames the shelveset and discards the returned summary, which is
        /// why it passes a fresh ShelvesetSummary that no caller ever sees.
        /// </summary>
        public Int32 RenameShelveset(Int32 userid, Int32 repid, string ssName, string ssNewName)
        {
            ShelvesetSummary rename = new ShelvesetSummary();
            return RenameShelveset(userid, repid, ssName, ssNewName, ref rename);
        }

        /// <summary>
        /// Renames shelveset `ssName` to `ssNewName` and passes `renamedSS` by ref so the service
        /// can return the renamed shelveset's summary. The other overload calls this one.
        /// </summary>
        public Int32 RenameShelveset(Int32 userid, Int32 repid, string ssName, string ssNewName, ref ShelvesetSummary renamedSS)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {
                // The service sets both the result code and `renamedSS`; this method passes them
                // through without checking.
                resultCode = _clientService.RenameShelveSet(userid, repid, ssName, ssNewName, ref renamedSS);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Gets the notification settings from the client service: an enabled flag, a server URL
        /// string and a ticket string, all as out values, plus a result code.
        /// </summary>
        public Int32 AuthenticateWithNotificationServer(out int nAppNotifyEnabled, out string strNotifyServerURL, out string strNotifyAuthTicket)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {

                // If the login check throws first, the out parameters are never assigned by this
                // method, because, unlike some of its neighbours, it sets no defaults.
                resultCode = _clientService.AuthenticateWithNotificationServer(out nAppNotifyEnabled, out strNotifyServerURL, out strNotifyAuthTicket);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Looks up the URL for plugin `strPluginName`. `strURL` is ref here but is passed to the
        /// service as out, so whatever the caller put in it is replaced and never read.
        /// </summary>
        public Int32 GetPluginURLByName(string strPluginName, ref string strURL)
        {
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {

                // C# allows a ref argument to be passed to an out parameter; the service's output
                // replaces the caller's string.
                resultCode = _clientService.GetPluginURLByName(strPluginName, out strURL);
            }
            catch (WebException webex)
            {
                throw new Exception(GetNoServerMessage(webex));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException shex)
            {
                throw;
            }
            catch (System.Web.Services.Protocols.SoapException spex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Records a merge marker for a source and target item and a version range, returning the
        /// service's result code and the new marker id in `nMergeMarkerID`. It does not convert
        /// WebException.
        /// </summary>
        public Int32 SaveMergeMarker(int nRepID, long nSrcObjID, string strSrcItemPath, long nTgtObjID, string strTgtItemPath, long nStartVersion, long nEndVersion, out int nMergeMarkerID)
        {
            // The marker id defaults to -1, so the caller's variable reads -1 if the login check
            // throws.
            nMergeMarkerID = -1;
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {

                resultCode = _clientService.SaveMergeMarker(nRepID, nSrcObjID, strSrcItemPath, nTgtObjID, strTgtItemPath, nStartVersion, nEndVersion, out nMergeMarkerID);
            }
            catch (Exception e)
            {
                // Any exception's message is written under the "connection" class even when
                // methodName is null, because the method name is looked up again here instead of
                // using the cached variable.
                SimpleLogger.Log.WriteLine("connection", "Exception during " + MethodInfo.GetCurrentMethod().Name + ": " + e.Message);
                // A bare rethrow keeps the original exception and its stack trace, WebException
                // included.
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }

            return resultCode;
        }

        /// <summary>
        /// Runs a find-in-files query over a folder through the client service, with
        /// `bUseExceptions` forwarded as is, and returns matches in `fifdata` and the service's
        /// result code. Only VaultAuthException is translated; every other exception passes
        /// through.
        /// </summary>
        public Int32 FindInFilesByFolder(FindInFilesByFolderQuery q, bool bUseExceptions, out FindInFilesData[] fifdata)
        {
            // `fifdata` is nulled first, so a failed login check leaves the caller's array null.
            fifdata = null;
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {
                resultCode = _clientService.FindInFilesByFolder(q, bUseExceptions, out fifdata);
            }
            catch (VaultAuthException vae)
            {
                // The auth failure becomes a plain Exception carrying the localized "AuthError"
                // text; the original exception is not attached.
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Runs the same search as FindInFilesByFolder, but over an explicit file list given by
        /// `q`, with identical defaults and error translation.
        /// </summary>
        public Int32 FindInFilesByFileList(FindInFilesByFileListQuery q, bool bUseExceptions, out FindInFilesData[] fifdata)
        {
            fifdata = null;
            string methodName = null;

            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodInfo.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            this.CheckLoggedIn();
            Int32 resultCode = 1;
            try
            {
                // `bUseExceptions` is forwarded unchanged to the service.
                resultCode = _clientService.FindInFilesByFileList(q, bUseExceptions, out fifdata);
            }
            catch (VaultAuthException vae)
            {
                // As in FindInFilesByFolder, only VaultAuthException is rewrapped, here with the
                // "AuthError" resource text.
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return resultCode;
        }

    }
}

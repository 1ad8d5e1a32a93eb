/*
 * Forwards repository administration and client requests from a VaultConnection to two service
 * proxies, _adminService and _clientService, and hands back what those services write into ref and
 * out arguments or return. Most wrappers follow one pattern: call CheckLoggedIn, write a "started"
 * trace line, make the service call, and write a "finished" trace line from a finally block.
 * Connection failures, authentication errors and database errors are rethrown as plain Exceptions
 * with localized text, though each method catches a different subset of these. The folder export
 * helpers turn a pair of parallel string rows into a dictionary of Int64 pairs. The label query
 * keeps a ping thread running while its server call is in progress.
 */
using System;
using System.Reflection;
using VaultLib;
using VaultClientNetLib.Resources;


namespace VaultClientNetLib
{
    public partial class VaultConnection
    {
        /// <summary>
        /// Passes vBackups by ref to the admin service, so the caller's variable ends up holding
        /// whatever array the service writes back. Connection, authentication and database failures
        /// are translated into plain exceptions. Any other exception, including a SOAP header
        /// error, reaches the caller unchanged.
        /// </summary>
        public void ListBackups( ref VaultBackup[] vBackups )
        {
            // The method name is looked up by reflection only when the "connection" log class is
            // enabled. Otherwise strMethodName stays null, and that null is the flag that turns
            // off both the started and the finished lines.
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            // CheckLoggedIn runs before the try block. Whatever it throws reaches the caller
            // without the message translation below, and no finished line is written in that case.
            CheckLoggedIn();

            try
            {
                _adminService.ListBackups(ref vBackups);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                // The new Exception carries only the localized text from ExceptionStrings. The
                // VaultAuthException is not attached as an inner exception, so its own message and
                // stack are lost to the caller.
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                // Because this runs in finally, the finished line is written both on a normal
                // return and when a catch block above throws. Whenever logging is on and
                // CheckLoggedIn has passed, every started line gets a matching finished line.
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// Sends the undo requests for repository nRepID to the admin service by ref, so the
        /// service can write results back into the array. Only WebException is translated. A
        /// SoapHeaderException is swallowed and the method returns normally, leaving requests in
        /// whatever state it had. Authentication and database exceptions are not caught here and
        /// reach the caller as thrown.
        /// </summary>
        public void AdminUndoCheckOut(int nRepID, ref VaultRequestUndoCheckOut[] requests)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                _adminService.UndoCheckOut(nRepID, ref requests);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(System.Web.Services.Protocols.SoapHeaderException)
            {
                // do nothing
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// Returns the admin service's answer for strPath and passes bCreate through unchanged.
        /// Only WebException is translated, and a SoapHeaderException is swallowed.
        /// </summary>
        public bool CheckDirectory(string strPath, bool bCreate)
        {
            bool bSucceeded;
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();
            
            // bSucceeded starts as false so the method still has a value to return when a
            // SoapHeaderException is swallowed below. That case returns false, which the caller
            // cannot tell apart from a check the service reported as failed.
            bSucceeded = false;
            try
            {
                bSucceeded = _adminService.CheckDirectory(strPath, bCreate);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(System.Web.Services.Protocols.SoapHeaderException)
            {
                // do nothing
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }

            return bSucceeded;
        }

        /// <summary>
        /// Fetches the buffer for strKey into bufBob. There is no try/finally here, so any
        /// exception from the service skips the finished line and reaches the caller untranslated.
        /// </summary>
        public int GetConnectString(string strKey, ref byte[] bufBob)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();
    
            int nRetCode = 0;
            // The service is contacted only when _accessLevel equals AccessLevelType.Admin. For
            // any other level no request is sent, the method returns 0, and bufBob keeps the value
            // the caller passed in.
            if (AccessLevelType.Admin == _accessLevel)
            {
                nRetCode = _adminService.GetConnectString(strKey, ref bufBob);
            }

            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);

            return nRetCode;
        }


        public void GetFolderProperties(int nRepID, string strItemPath, long nObjVerID, ref VaultFolderProperties vProperties)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                // A ref argument must have exactly the service's parameter type, so the result is
                // received into a VaultObjectProperties local and cast afterwards. A null result
                // casts to null. An object of any other runtime type throws InvalidCastException,
                // which none of the catches below handle, so it reaches the caller untranslated.
                VaultObjectProperties tmp = null;
                _clientService.GetObjectProperties(nRepID, strItemPath, nObjVerID, ref tmp);
                // vProperties is assigned only after the service call and the cast both succeed.
                // On any exception the caller's variable keeps its old value.
                vProperties = (VaultFolderProperties) tmp;
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        public void GetFileProperties(int nRepID, string strItemPath, long nObjVerID, ref VaultFileProperties vProperties)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                VaultObjectProperties tmp = null;
                _clientService.GetObjectProperties(nRepID, strItemPath, nObjVerID, ref tmp);
                // The cast mirrors GetFolderProperties, but targets VaultFileProperties. A result
                // of any other runtime type throws InvalidCastException, which none of the catches
                // below handle.
                vProperties = (VaultFileProperties) tmp;
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// Reads extended properties as a jagged string array and wraps them in a
        /// VaultNameValueCollection. There is no WebException catch here, so a connection failure
        /// reaches the caller as the raw WebException rather than going through GetNoServerMessage.
        /// </summary>
        public void GetExtObjectProperties(int nRepID, string strItemPath, long nObjVerID, ref VaultNameValueCollection nvc)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                string[][] tmp = null;
                _clientService.GetExtObjectProperties(nRepID, strItemPath, nObjVerID, ref tmp);
                // nvc is replaced only after the service returns. If the call throws, the caller's
                // collection is left as it was.
                nvc = new VaultNameValueCollection(tmp);
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        public void GetServerVersionInfo(ref VaultServiceVersion vsv)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            // tmp is declared with the base type because the ref parameter requires an exact type
            // match. It is pre-filled with a VaultServiceVersion, so the cast on the next use
            // holds as long as the service leaves an object of that type in place.
            VaultServiceVersionBase tmp = new VaultServiceVersion();
            try
            {
                _clientService.GetVersionInfo(ref tmp);
                // Any other runtime type makes this cast throw InvalidCastException. That
                // exception is not caught, and vsv keeps its previous value.
                vsv = (VaultServiceVersion) tmp;
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// The caller's SNs reference is replaced by the array the client service writes.
        /// Connection, authentication and database failures are translated into plain exceptions.
        /// </summary>
        public void ListSerialNumbers(ref string[] SNs)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                _clientService.ListSerialNums(ref SNs);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// Same shape as ListSerialNumbers, but it calls ListOldSerialNums, so it fills SNs from
        /// the service's other list.
        /// </summary>
        public void ListOldSerialNumbers(ref string[] SNs)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                _clientService.ListOldSerialNums(ref SNs);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// The string goes to the admin service exactly as given, with no checks on this side. An
        /// empty or duplicate value is left to the service to accept or reject.
        /// </summary>
        public void AddSerialNumber(string SNs)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                _adminService.AddSerialNum(SNs);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// Mirrors AddSerialNumber, but calls DeleteSerialNum on the admin service with the same
        /// error translation.
        /// </summary>
        public void DeleteSerialNumber(string SNs)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            try
            {
                _adminService.DeleteSerialNum(SNs);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            catch(VaultLib.VaultDbException)
            {
                throw new Exception(ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        public long[] GetObjVerIDTreeRevOrigin(int nRepID, long[] nObjVerIDs)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            // results starts as null and is returned as-is if the service writes nothing into it.
            // Only authentication errors are translated; connection and database exceptions reach
            // the caller unchanged.
            long[] results = null;

            try
            {
                _clientService.GetObjVerIDTreeRevOrigin(nRepID, nObjVerIDs, ref results);
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }

            return results;
        }

        /// <summary>
        /// No CheckLoggedIn call precedes this request, unlike the other wrappers here. The
        /// requests array goes by ref so the service can fill in its matches, and the service's
        /// integer code is returned.
        /// </summary>
        public int FindVersionsByCRCs(int repid, ref VaultVersionByCRCRequest[] requests)
        {
            int nReturnCode = 0;
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            try
            {
                nReturnCode = _clientService.FindVersionsByCRCs(repid, ref requests);
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }

            return nReturnCode;
        }

        /// <summary>
        /// Forwards the ID, the isGroup flag and accessLevel unchanged to the admin service and
        /// returns its integer result. Connection and authentication failures are translated, but
        /// database exceptions are not caught here.
        /// </summary>
        public int AddRepositoryAccess(int nRepID, int nUserIDorGroupID, bool isGroup, VaultRepositoryAccess accessLevel)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            int accessRet = 0;

            try
            {
                accessRet = _adminService.AddRepositoryAccess(nRepID, nUserIDorGroupID, isGroup, accessLevel);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
            return accessRet;
        }

        /// <summary>
        /// The counterpart of AddRepositoryAccess, with the same argument pass-through and the same
        /// two translated failure kinds.
        /// </summary>
        public int RemoveRepositoryAccess(int nRepID, int nUserIDorGroupID, bool isGroup)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            int accessRet = 0;

            try
            {
                accessRet = _adminService.RemoveRepositoryAccess(nRepID, nUserIDorGroupID, isGroup);
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
            return accessRet;
        }

        /// <summary>
        /// Forwards the callback URL, the name and the trigger event array unchanged. An empty or
        /// null arTriggerEvents is passed on without any check here. Only authentication errors are
        /// translated.
        /// </summary>
        public int RegisterPluginNotification(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            int nRet = 0;

            try
            {
                nRet = _adminService.RegisterPluginNotification(strPluginServerCallbackURL, strName, arTriggerEvents);
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }

            return nRet;
        }

        /// <summary>
        /// Takes the same URL and name as used at registration and returns the admin service's
        /// integer result.
        /// </summary>
        public int UnregisterPluginNotification(string strPluginServerCallbackURL, string strName)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            int nRet = 0;

            try
            {
                nRet = _adminService.UnregisterPluginNotification(strPluginServerCallbackURL, strName);
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }

            return nRet;
        }

        /// <summary>
        /// Forwards version and the startLine to endLine range without checking them, so a reversed
        /// or negative range is left to the server. The result comes back through blame by ref,
        /// along with an integer return code.
        /// </summary>
        public int BlameRegion(int nRepID, string path, long version, int startLine, int endLine, ref VaultBlameRegionResponse blame)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            int returnValue = 0;

            try
            {
                returnValue = _clientService.BlameRegion(nRepID, path, version, startLine, endLine, ref blame);
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }

            return returnValue;
        }

        /// <summary>
        /// Like BlameRegion, but it covers the span from startVersion to endVersion and fills an
        /// array of blame nodes.
        /// </summary>
        public int Blame(int nRepID, string path, long startVersion, long endVersion, ref VaultBlameNode[] blames)
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            int returnValue = 0;

            try
            {
                returnValue = _clientService.Blame(nRepID, path, startVersion, endVersion, ref blames);
            }
            catch(VaultLib.VaultAuthException)
            {
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }

            return returnValue;
        }

        #region GetForFolderExport Methods

        /// <summary>
        /// Gathers the object IDs, transaction info and branch mappings needed to export the folder
        /// nFolderObjID at transaction nTxID. SOAP header errors and folder-lock failures are
        /// rethrown untouched. Any other non-connection exception is logged and then rethrown.
        /// </summary>
        public void GetInfoForFolderExport(
            int nRepID, 
            long nTxID, 
            long nFolderObjID, 
            bool bGetDeletedItems, 
            out long[] arObjIDs, 
            out VaultFolderExportTxInfo[] arTxIDs, 
            out System.Collections.Specialized.HybridDictionary hdBranchObjIDsTxIDs
            )
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            // The out results are filled with empty, non-null values first, so each one is
            // assigned before the service call.
            arObjIDs = new long[0];
            arTxIDs = new VaultFolderExportTxInfo[0];
            hdBranchObjIDsTxIDs = new System.Collections.Specialized.HybridDictionary();

            // The service returns the branch data as two parallel rows of strings. Row 0 holds
            // branch object IDs, and row 1 at the same index holds the matching transaction IDs.
            string[][] bobBranchObjIDsTxIDs = null;

            // CheckLoggedIn is called after the out values are preset. If it throws, the caller
            // sees the exception rather than the empty results.
            CheckLoggedIn();

            try
            {
                _adminService.GetInfoForFolderExport(nRepID, nTxID, nFolderObjID, bGetDeletedItems, out arObjIDs, out arTxIDs, out bobBranchObjIDsTxIDs);
                // The mapping is built only if the service sent row 0. When there is no row 0 the
                // dictionary stays empty, which callers get as "no branches".
                if ((bobBranchObjIDsTxIDs != null) && (bobBranchObjIDsTxIDs[0] != null))
                {
                    for (int i=0; i<bobBranchObjIDsTxIDs[0].Length; i++)
                    {
                        // Example: row 0 {"12","40"} with row 1 {"900","905"} gives 12→900 and
                        // 40→905 as Int64 keys and values. A repeated key is overwritten by its
                        // later pair. If row 1 is shorter, or a string is not numeric, the
                        // resulting exception is logged and rethrown by the general catch below.
                        hdBranchObjIDsTxIDs[Convert.ToInt64(bobBranchObjIDsTxIDs[0][i])] = Convert.ToInt64(bobBranchObjIDsTxIDs[1][i]);
                    }
                }
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(System.Web.Services.Protocols.SoapHeaderException)
            {
                // This catch comes before the general one, so SOAP header errors are rethrown
                // untouched instead of being checked for a lock code and logged.
                throw;
            }
            catch (Exception e)
            {
                // Just pass exceptions locking exceptions straight up to the user
                if (GetSoapExceptionStatusCodeInt(e) == (int) VaultStatusCode.eCannotLockForFolderExport)
                    throw;

                // The method name is looked up again here because strMethodName is null when the
                // "connection" log class is off. The lock case above has already left before this
                // line, so only other failures are written.
                SimpleLogger.Log.WriteLine("connection", "Exception during " + MethodBase.GetCurrentMethod().Name + ": " + e.Message);
                // A bare throw keeps the original exception and its stack trace, so the caller
                // sees the service's own error.
                throw;
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// Works like GetInfoForFolderExport, but the object IDs are an input here. Only
        /// transaction info and the branch mapping come back.
        /// </summary>
        public void GetInfoForIndirectFoldersExport(
            int nRepID, 
            long nTxID, 
            long[] arObjIDs, 
            out VaultFolderExportTxInfo[] arTxIDs, 
            out System.Collections.Specialized.HybridDictionary hdBranchObjIDsTxIDs
            )
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            // Out values are preset as in the direct export, so each one is assigned before the
            // service call.
            arTxIDs = new VaultFolderExportTxInfo[0];
            hdBranchObjIDsTxIDs = new System.Collections.Specialized.HybridDictionary();

            string[][] bobBranchObjIDsTxIDs = null;

            CheckLoggedIn();

            try
            {
                // The service fills the same pair of parallel string rows as in the direct export,
                // and they are read the same way below.
                _adminService.GetInfoForIndirectFoldersExport(nRepID, nTxID, arObjIDs, out arTxIDs, out bobBranchObjIDsTxIDs);
                if ((bobBranchObjIDsTxIDs != null) && (bobBranchObjIDsTxIDs[0] != null))
                {
                    for (int i = 0; i < bobBranchObjIDsTxIDs[0].Length; i++)
                    {
                        // Each branch object ID string from row 0 becomes an Int64 key. Its value
                        // is the Int64 transaction ID from row 1 at the same index, and a later
                        // duplicate key overwrites an earlier one.
                        hdBranchObjIDsTxIDs[Convert.ToInt64(bobBranchObjIDsTxIDs[0][i])] = Convert.ToInt64(bobBranchObjIDsTxIDs[1][i]);
                    }
                }
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(System.Web.Services.Protocols.SoapHeaderException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Just pass exceptions locking exceptions straight up to the user
                if (GetSoapExceptionStatusCodeInt(e) == (int)VaultStatusCode.eCannotLockForFolderExport)
                    throw;

                // As in the direct export, locking failures leave before this line, and everything
                // else is logged under a freshly looked-up method name and then rethrown.
                SimpleLogger.Log.WriteLine("connection", "Exception during " + MethodBase.GetCurrentMethod().Name + ": " + e.Message);
                throw;
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        /// <summary>
        /// Starts a server-side label query for export. It returns the inherited and recursive row
        /// counts and a query token, which the caller uses for later reads of the results.
        /// </summary>
        public void BeginLabelQueryForFolderExport(
            int nRepID, 
            short nLabelTreeType, 
            string strItemPath, 
            long nObjID, 
            bool bGetRecursive, 
            bool bGetInherited, 
            bool bGetFileItems, 
            bool bGetFolderItems, 
            long nRowLimit, 
            out long nRowsRetrievedInherited, 
            out long nRowsRetrievedRecursive, 
            out string strQryToken
            )
        {
            string strMethodName = (false == SimpleLogger.Log.IsClassEnabled("connection") ? null : MethodBase.GetCurrentMethod().Name);
            if (strMethodName != null)
                SimpleLogger.Log.WriteLine("connection", "{0} started.", strMethodName);

            CheckLoggedIn();

            // The out values are set before the call, so each one starts with zero row counts
            // and a null token until the server fills it.
            nRowsRetrievedInherited = 0;
            nRowsRetrievedRecursive = 0;
            strQryToken = null;

            try
            {
                System.Threading.Thread pingThread;
                PingThread ping;

                // If the thread cannot be created, the plain Exception thrown here matches neither
                // specific catch below. It reaches the caller as is, after the finished line.
                if (PingThread.CreateThreadInstance(out pingThread, out ping) == false)
                    throw new Exception(ExceptionStrings.GetString("ErrorCreatingPingThread"));

                // The ping targets VaultService.asmx under _strURLBase and is given this
                // connection.
                ping.Url = _strURLBase + @"/VaultService.asmx";
                ping.Connection = this;

                pingThread.Name = "BeginLabelQueryForFolderExportPing";
                // The thread is started before the long server call, so it runs for the whole
                // duration of that call.
                pingThread.Start();
                // Each requested item kind adds its flag. With both booleans true the value is
                // QryAndFileItems combined with QryAndFolderItems; with both false it is 0.
                ushort nFlags = (ushort) ((bGetFileItems ? QryFlags.QryAndFileItems : 0) | (bGetFolderItems ? QryFlags.QryAndFolderItems : 0));

                try
                {
                    _adminService.BeginLabelQueryForFolderExport (
                        nRepID, nLabelTreeType, strItemPath, nObjID, bGetRecursive, 
                        bGetInherited, nFlags, nRowLimit, 
                        out nRowsRetrievedInherited, out nRowsRetrievedRecursive, out strQryToken
                        );
                }
                finally
                {
                    // The inner finally sets the exit flag whether the query returns or throws, so
                    // the ping does not outlive the call. The method does not wait for the thread
                    // to finish.
                    if (ping != null)
                        ping.SetExitFlag();
                }
            }
            catch(System.Net.WebException e)
            {
                // failure to connect, connection actively refused remote, DNS resolution failure
                throw new Exception(GetNoServerMessage(e));
            }
            catch(System.Web.Services.Protocols.SoapHeaderException)
            {
                // SOAP header errors are rethrown without wrapping. Only WebException gets the
                // no-server message.
                throw;
            }
            finally
            {
                if (strMethodName != null)
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", strMethodName);
            }
        }

        #endregion // GetForFolderExport Methods
    }
}

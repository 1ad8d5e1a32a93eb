/*
 * Forwards rights, server and repository options, backup, deleted-object, history-favorite,
 * watcher and e-mail calls to two service objects, _adminService and _clientService. Every method
 * runs the same sequence: optional start logging under the "connection" log class, then
 * CheckLoggedIn, then one forwarded service call, then translation of known failures into plain
 * Exception objects. The method name captured for logging also acts as the flag that makes the
 * finally block log completion, so start and finish lines come in pairs. Results return through
 * ref parameters or, for the favorite and server e-mail calls, through an int return value.
 */
using System;
using System.Reflection;

namespace VaultClientNetLib
{
    public partial class VaultConnection
    {

        /// <summary>
        /// Adds the rights in the right field
        /// </summary>
        /// <param name="vRightsColl">The VaultFolderRightsItem collection to add</param>
        public void AddRights(VaultLib.VaultFolderRightsItem[] vRightsColl)
        {
            // Stays null unless the "connection" log class is enabled. The finally block tests it,
            // so a finished line is written only when a started line was. With logging off, the
            // reflection call below is skipped entirely and nothing is written.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                // Reflection supplies the running method's name ("AddRights" here), so this
                // logging block carries no hard-coded name and reads the same in every method of
                // this class.
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            // Runs before the try. A failure here is not translated by the catch blocks, and
            // because the finally has not been entered, no finished line is logged for that call.
            CheckLoggedIn();

            try
            {
                // The array is passed on exactly as given. This wrapper does no null, empty or
                // duplicate checks of its own.
                _adminService.AddRights(vRightsColl);
            }
            catch (System.Net.WebException e)
            {
                // A transport failure becomes a plain Exception whose text comes from
                // GetNoServerMessage. Only the message is carried over; the WebException is not
                // attached as InnerException, so callers see the text but not the status details.
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                // Authentication failures are replaced by the resource string keyed "AuthError".
                // The VaultAuthException's own details are dropped. Exception types not listed in
                // these catch blocks propagate unchanged.
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                // Database failures are replaced by the resource string keyed "DBError". As with
                // the auth case, the original exception object is not kept.
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                // Runs on success and on any exception thrown inside the try, including the
                // translated ones above. The finished line therefore appears even when the service
                // call fails.
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Copy the rights from one group to the other
        /// </summary>
        /// <param name="nUIDFrom">Group to copy from</param>
        /// <param name="nUIDTo">Group to copy to</param>
        public void CopyRights(int nUIDFrom, int nUIDTo)
        {
            // Same logging, login check and error translation as AddRights. The two group IDs are
            // handed to the admin service in the same from/to order they arrive in, so the
            // argument order here decides the direction of the copy.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.CopyRights(nUIDFrom, nUIDTo);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Removes the right from the VaultFolderRightColleciton
        /// </summary>
        /// <param name="vRightsColl">VaultFolderRightCollection to remove from</param>
        public void RemoveRights(VaultLib.VaultFolderRightsItem[] vRightsColl)
        {
            // Mirrors AddRights with the same array type, but routes it to the admin service's
            // remove call. The array is passed through unchanged and unchecked.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.RemoveRights(vRightsColl);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Lists the rights by folder
        /// </summary>
        /// <param name="nRepId"></param>
        /// <param name="strPath"></param>
        /// <param name="vRightsColl"></param>
        public void ListRightsByFolder(int nRepId, string strPath, ref VaultLib.VaultFolderRightsItem[] vRightsColl)
        {
            // The array is passed by ref straight through to the admin service, so whatever the
            // service assigns to it becomes the caller's variable. nRepId and strPath are
            // forwarded without any checks.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.ListRightsByFolder(nRepId, strPath, ref vRightsColl);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// List the rights w/in a group for the ListRightsControl
        /// </summary>
        /// <param name="nGroupID">Group to list the rights from</param>
        /// <param name="vRightsColl">Right Collection to place information in</param>
        public void ListRightsByGroup(int nGroupID, ref VaultLib.VaultFolderRightsItem[] vRightsColl)
        {
            // Same ref pass-through as ListRightsByFolder, keyed only by a group ID. The caller
            // reads the result from vRightsColl after a normal return.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.ListRightsByGroup(nGroupID, ref vRightsColl);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// List the rights by user for control
        /// </summary>
        /// <param name="nUserID">User to list rights from</param>
        /// <param name="vRightsColl">Right collection to display</param>
        public void ListRightsByUser(int nUserID, ref VaultLib.VaultFolderRightsItem[] vRightsColl)
        {
            // Same ref pass-through as ListRightsByGroup, keyed by a user ID instead. The array
            // returned by the admin service replaces the caller's.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.ListRightsByUser(nUserID, ref vRightsColl);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Grab the current server options
        /// </summary>
        /// <param name="vOptions">Outparam: Options to fill.</param>
        public void ListServerOptions(ref VaultLib.VaultServerOptions vOptions)
        {
            // vOptions serves as both input and output; the admin service fills it through the
            // ref. A caller can edit the filled object and hand it to SetServerOptions.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.ListServerOptions(ref vOptions);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Set all the server options to the options passed in
        /// </summary>
        /// <param name="vOptions">Options to set to</param>
        public void SetServerOptions(VaultLib.VaultServerOptions vOptions)
        {
            // The options object is sent as given, in a single admin call. This wrapper merges
            // nothing with the current values itself, so any field left unset in vOptions is
            // forwarded as it stands.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.SetServerOptions(vOptions);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Sets the repository options on the server and in vault's DB
        /// </summary>
        /// <param name="vOptions"></param>
        public void SetRepositoryOptions(VaultLib.VaultRepositoryOptions vOptions)
        {
            // Same wrapper sequence as SetServerOptions, applied to repository options. The object
            // goes to the admin service without ref, so the caller's variable is not reassigned.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.SetRepositoryOptions(vOptions);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// List objects that have been deleted
        /// </summary>
        /// <param name="nRepID">The repository to list in</param>
        /// <param name="strPath">The initial folder</param>
        /// <param name="bRecursive">Whether to list recursively</param>
        /// <param name="vDeletedList">The collection to output to</param>
        public void ListDeletedObjects(int nRepID,
                                                    string strPath,
                                                    bool bRecursive,
                                                    ref VaultLib.VaultDeletedObject[] vDeletedList)
        {
            // Unlike the rights and options methods, this one goes through _clientService. strPath
            // names the starting folder and bRecursive is forwarded untouched. Results come back
            // by replacing the caller's array through the ref.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _clientService.ListDeletedObjects(nRepID, strPath, bRecursive, ref vDeletedList);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Create a backup on the server
        /// </summary>
        /// <param name="vBackup">outparam backup object</param>
        public void CreateBackup(ref VaultLib.VaultBackup vBackup)
        {
            // The backup object is passed by ref, so the admin service can return a filled or
            // replaced instance. DeleteBackup later accepts a VaultBackup without ref.
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.CreateBackup(ref vBackup);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Forwards a restore request to the admin service with the same logging, login check and
        /// exception translation as the backup methods. vRestore is passed without ref, so the
        /// caller's variable is not reassigned; failures surface only as exceptions.
        /// </summary>
        public void Restore(VaultLib.VaultRestore vRestore)
        {
            string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.Restore(vRestore);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Delete a backup from the server
        /// </summary>
        /// <param name="vBackup">The backup to delete</param>
        public void DeleteBackup(VaultLib.VaultBackup vBackup)
        {
           // This is the last method in this class that translates WebException. From
           // ListServerEmailOptions onward, there is no WebException handler, so a transport
           // failure reaches the caller as the raw exception.
           string sMethodName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
            }

            CheckLoggedIn();

            try
            {
                _adminService.DeleteBackup(vBackup);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (VaultLib.VaultAuthException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
            }
            catch (VaultLib.VaultDbException)
            {
                throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
            }
            finally
            {
                if (sMethodName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName);
            }
        }

        /// <summary>
        /// Gets the summary e-mail options for the server, if the user has the
		/// appropriate right.
        /// </summary>
        public int ListServerEmailOptions( ref VaultLib.VaultServerEmailOptions vOptions )
        {
            // Fills vOptions through the ref and returns the int reported by the admin service.
            // Auth and DB failures are translated as elsewhere; a WebException is not caught here.
            string sMethodName = null;
            if( VaultLib.SimpleLogger.Log.IsClassEnabled( "connection" ) )
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine( "connection", "{0} started.", sMethodName );
            }

            CheckLoggedIn();
			// Starts at 0 and is overwritten by the admin service's result. It is returned only
			// when the call completes without throwing.
			int nNumRowsAffected = 0;
            try
            {
                // Both the ref fill of vOptions and the count come from this single call. No other
                // source contributes to the returned value.
                nNumRowsAffected = _adminService.ListServerEmailOptions( ref vOptions );
            }
			catch( VaultLib.VaultAuthException )
			{
				throw new Exception( Resources.ExceptionStrings.GetString( "AuthError" ) );
			}
			catch( VaultLib.VaultDbException )
			{
				throw new Exception( Resources.ExceptionStrings.GetString( "DBError" ) );
			}
            finally
            {
                if( sMethodName != null )
                    VaultLib.SimpleLogger.Log.WriteLine( "connection", "{0} finished.", sMethodName );
            }
			// Reached only after the try completes without an exception. Any exception leaves the
			// method through the finally block instead of returning.
			return nNumRowsAffected;
        }

        /// <summary>
        /// Sets the summary e-mail options, if the user has the
        /// appropriate right.
        /// </summary>
        public void SetServerEmailOptions( VaultLib.VaultServerEmailOptions vOptions )
        {
            // Same admin-service pattern as SetServerOptions, for the e-mail summary options. A
            // WebException is not caught here and propagates as the raw exception.
            string sMethodName = null;
            if( VaultLib.SimpleLogger.Log.IsClassEnabled( "connection" ) )
            {
                sMethodName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine( "connection", "{0} started.", sMethodName );
            }

            CheckLoggedIn();

            try
            {
                _adminService.SetServerEmailOptions( vOptions );
            }
            catch( VaultLib.VaultAuthException )
            {
                throw new Exception( Resources.ExceptionStrings.GetString( "AuthError" ) );
            }
            catch( VaultLib.VaultDbException )
            {
                throw new Exception( Resources.ExceptionStrings.GetString( "DBError" ) );
            }
            finally
            {
                if( sMethodName != null )
                    VaultLib.SimpleLogger.Log.WriteLine( "connection", "{0} finished.", sMethodName );
            }
        }

		/// <summary>
		/// Gets a VaultHistoryFavorite.
		/// </summary>
		public void GetHistoryFavoriteItem(int nFavID, ref VaultLib.VaultHistoryFavorite hfv)
		{
			// Uses the client service. nFavID selects the favorite, and hfv receives it through
			// the ref.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();

			try
			{
				_clientService.GetHistoryFavoriteItem(nFavID, ref hfv);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
		}

		/// <summary>
		/// Gets a VaultHistoryFavoriteColl.
		/// </summary>
		public void GetHistoryFavorites(ref VaultLib.VaultHistoryFavoriteColl hfvColl, bool bSendDetails)
		{
			// Converts the service's plain array into a VaultHistoryFavoriteColl and sorts it, so
			// callers get an ordered collection rather than the raw array.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();

			try
			{
				// A local array receives the service result first. hfvColl is reassigned only
				// after the service call returns, so if that call throws, the caller's collection
				// is left as it was.
				VaultLib.VaultHistoryFavorite[] vhfColl = null;
				// bSendDetails is forwarded as given; this wrapper does not interpret it.
				_clientService.GetHistoryFavorites(ref vhfColl, bSendDetails);
				// A new collection is built from the returned array and replaces whatever the
				// caller passed in. The old contents are discarded, not merged.
				hfvColl = new VaultLib.VaultHistoryFavoriteColl(vhfColl);
				// Sorting happens before the collection reaches the caller, so callers receive
				// favorites in the collection's Sort order without sorting again themselves.
				if(hfvColl != null)
					hfvColl.Sort();

			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
		}

		/// <summary>
		/// Adds a new hfv into metabase.
		/// </summary>
		public int AddHistoryFavorite(VaultLib.VaultHistoryFavorite hfv)
		{
			// Sends one favorite to the client service and returns the int that call reports. Auth
			// and DB failures are translated; other exceptions pass through.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();
			// Receives the client service's count, which becomes this method's return value.
			int nNumRowsAffected = 1;
			try
			{
				nNumRowsAffected = _clientService.AddHistoryFavorite(hfv);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
			// Returned only on a normal exit from the try. The value comes directly from
			// AddHistoryFavorite on the client service.
			return nNumRowsAffected;
		}

		/// <summary>
		/// modifies an existing Favorite.
		/// </summary>
		public int ModifyHistoryFavorite(VaultLib.VaultHistoryFavorite hfv)
		{
			// Same shape as AddHistoryFavorite, routed to the client service's modify call. Its
			// int result is returned unchanged.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();
			int nNumRowsAffected = 1;
			try
			{
				nNumRowsAffected = _clientService.ModifyHistoryFavorite(hfv);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
			return nNumRowsAffected;
		}

		/// <summary>
		/// deletes an existing Favorite from metabase.
		/// </summary>
		public int DeleteHistoryFavorite(int[] nFavIDs)
		{
			// Several favorite IDs go to the client service in one call. The int returned is the
			// service's own count, passed back unchanged.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();
			int nNumRowsAffected = 1;
			try
			{
				// The ID array is forwarded as given, so empty, null or duplicate IDs are left for
				// the client service to handle.
				nNumRowsAffected = _clientService.DeleteHistoryFavorite(nFavIDs);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
			return nNumRowsAffected;
		}

		/// <summary>
		/// Adds a watcher to an item.
		/// </summary>
		public void SubscribeWatcher(int nRepID, string strPath, VaultLib.VaultWatcherType watcherType)
		{
			// Identifies the watched item by repository ID and path. UnsubscribeWatcher instead
			// identifies it by a long object ID, so a caller needs that ID, not the path, to undo
			// this subscription.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();

			try
			{
				_clientService.SubscribeWatcher(nRepID, strPath, watcherType);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
		}

		/// <summary>
		/// Unsubscribes a watcher from an item.
		/// </summary>
		public void UnsubscribeWatcher(long nObjID, VaultLib.VaultWatcherType watcherType)
		{
			// The long object ID and the watcher type are forwarded to the client service. No
			// lookup from path to ID happens here.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();

			try
			{
				_clientService.UnsubscribeWatcher(nObjID, watcherType);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
		}

		/// <summary>
		/// Gets a list of users subscribed to watch a certain item or folder.
		/// </summary>
		public void ListWatchers(int nRepID, ref VaultLib.VaultWatcher[] watchers)
		{
			// Only nRepID is sent with the request. The client service's watcher array replaces
			// the caller's array through the ref.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();

			try
			{
				_clientService.ListWatchers(nRepID, ref watchers);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
		}

		/// <summary>
		/// Sets the user's email options, if the user has rights to do this.
		/// </summary>
		public void SetUserEmailOptions(string emailAddress, bool includeDiff)
		{
			// Forwards the address and the diff flag to the client service as given. No format
			// check is made on the address here.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();

			try
			{
				_clientService.SetUserEmailOptions(emailAddress, includeDiff);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
		}

		/// <summary>
		/// Gets the logged on user's email options.
		/// </summary>
		public void GetUserEmailOptions(ref string emailAddress, ref bool includeDiff)
		{
			// Both parameters are ref outputs filled by the client service. Together with
			// SetUserEmailOptions, this lets a caller read the current values, edit them and write
			// them back.
			string sMethodName = null;
			if(VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
			{
				sMethodName = MethodBase.GetCurrentMethod().Name;
				VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", sMethodName);
			}

			CheckLoggedIn();

			try
			{
				_clientService.GetUserEmailOptions(ref emailAddress, ref includeDiff);
			}
			catch(VaultLib.VaultAuthException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch(VaultLib.VaultDbException)
			{
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(sMethodName != null)
					VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", sMethodName );
			}
		}
    }
}

using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using System.Text;
using VaultLib;

namespace VaultClientNetLib
{
	/// <summary>
	/// Encapsulates what is necessary for a connection to a Vault (VaultService)
	/// server.
	/// </summary>
	public partial class VaultConnection
	{
		/// <summary>
		/// Changes the current user's password.
		/// </summary>
		/// <param name="oldPassword">Current password for the user.</param>
		/// <param name="newPassword">New password to be used from this point forward.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void ChangePassword(string oldPassword,string newPassword)
		{
			// Logging is optional. The method name is only looked up when the "connection" log
			// class is enabled, and a non-null name is what tells the finally block to write the
			// "finished" line. Every method below uses the same pattern.
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			// Both passwords are hashed with the current login before sending, so the server only
			// receives hashed values. CheckLoggedIn runs first, so _strUserLogin is the signed-in
			// user's login at this point.
			string strHashedOldPassword = VaultUserCrypt.HashPassword(_strUserLogin,oldPassword);
			string strHashedNewPassword = VaultUserCrypt.HashPassword(_strUserLogin,newPassword);
			try
			{
				
				_clientService.ChangePassword(strHashedOldPassword,strHashedNewPassword);
			}
			catch (System.Net.WebException we)
			{
				// A WebException is rethrown as a plain Exception built by GetNoServerMessage.
				// Callers cannot catch WebException here, even though the XML doc names it.
				throw new Exception(GetNoServerMessage(we));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException)
			{
				throw;
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}

		/// <summary>
		/// Lists the cloaked objects.
		/// </summary>
		/// <param name="nRepID">Repository id to list the cloaked objects of.</param>
		/// <param name="nvcFolders">Cloaked folders in itempath %!% cloaked by user login name format.</param>
		/// <param name="nvcFiles">Cloaked files in itempath %!% cloaked by user login name format.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>		
		public void ListCloakedObjects(int nRepID,ref VaultNameValueCollection nvcFolders,ref VaultNameValueCollection nvcFiles)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				string[][] folders = null;
				string[][] files = null;
				// Both output collections are replaced before the server call. If the call throws,
				// the caller's references already point to these new, empty collections.
				nvcFolders = new VaultNameValueCollection();
				nvcFiles = new VaultNameValueCollection();
				
				// The server fills both jagged arrays by ref, and each one is then loaded into its
				// own collection. Going by the XML doc, each entry pairs an item path with the
				// login of the user who hid it.
				_clientService.ListCloakedFoldersFiles(nRepID, ref folders, ref files);
				
				nvcFolders.SetNameValuesByArray(folders);
				nvcFiles.SetNameValuesByArray(files);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException)
			{
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Lists the cloaked objects.
		/// </summary>
		/// <param name="nRepID">Repository id to list the cloaked objects of.</param>
		/// <param name="nvc">Cloaked objects.</param>
		public void ListCloakedObjects(int nRepID,ref VaultNameValueCollection nvc)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				string[][] pairs = null;
				// The caller's collection is replaced before the call, so on a swallowed
				// SoapHeaderException it is returned empty rather than left unchanged.
				nvc = new VaultNameValueCollection();
				
				_clientService.ListCloakedObjects(nRepID, ref pairs);
				
				nvc.SetNameValuesByArray(pairs);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException)
			{
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Cloaks a group of objects pointed by ItemPaths in repository nRepID
		/// </summary>
		/// <param name="nRepID">ID of repository from where the file are to be cloaked.</param>
		/// <param name="ItemPaths">Paths of all files to be cloaked.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void CloakObjects(int nRepID, string[] ItemPaths)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				// Every cloak and uncloak call catches only WebException, which becomes a
				// no-server message, and SoapHeaderException, which is dropped. Any other SOAP
				// fault reaches the caller unchanged.
				_clientService.CloakObjects(nRepID,ItemPaths);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException)
			{
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		
		/// <summary>
		/// Cloaks a file in repository nRepID
		/// </summary>
		/// <param name="nRepID">ID of repository from where the file is to be cloaked.</param>
		/// <param name="ItemPath">Path of file or folder to be cloaked.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void CloakObject(int nRepID,string ItemPath)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_clientService.CloakObject(nRepID,ItemPath);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException)
			{
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}

		/// <summary>
		/// Uncloaks a group of objects in a repository.
		/// </summary>
		/// <param name="_activeRepID">ID of the repository.</param>
		/// <param name="fullpaths">Paths of the objects to be uncloaked.</param>
		public void UnCloakObjects(int _activeRepID, string[] fullpaths )
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_clientService.UnCloakObjects(_activeRepID, fullpaths);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException)
			{
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		
		public void UnCloakObject( int nRepID, string ItemPath )
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_clientService.UnCloakObject(nRepID,ItemPath);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (System.Web.Services.Protocols.SoapHeaderException)
			{
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Adds a repository to the list of repositories visible to vault users.
		/// </summary>
		/// <param name="strRepName">Unique repository name to be added.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void AddRepository(string strRepName,bool bSecEnabled)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.AddRepository(strRepName, bSecEnabled);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				// Server auth and database exceptions are replaced by localized messages. The
				// inner exception is not kept, so callers only see the resource text.
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}

		/// <summary>
		/// Edits a repository that is visible to vault users.
		/// </summary>
		/// <param name="nRepId">Unique repository id to edit.</param>
		/// <param name="strRepNameChange">Desired unique name to be given.</param>
		/// <param name="bSecEnabled">Whether security should be enabled or not on this repository.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void EditRepository(int nRepId, string strRepNameChange, bool bSecEnabled)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.EditRepository(nRepId, strRepNameChange, bSecEnabled);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}

		/// <summary>
		/// Returns properties about a repository that is visible to vault users.
		/// </summary>
		/// <param name="nRepId">Unique id of the repository to get properties about.</param>
		/// <param name="vRepInfo">Repository information, such as the name of the repository and security status.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void GetRepositoryProperties(int nRepId, ref VaultRepositoryInfo vRepInfo)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				System.Threading.Thread pingThread;
				PingThread runPing;
				// As in DeleteRepository, a ping thread runs for the length of the properties call
				// and is told to exit in the inner finally, even when the call throws.
				if(!PingThread.CreateThreadInstance(out pingThread, out runPing))
				{
					throw new Exception(Resources.ExceptionStrings.GetString("ErrorCreatingPingThread"));
				}
				// The ping targets the client service endpoint under the same base URL, while the
				// call itself goes through the admin service.
				runPing.Url = _strURLBase + "/VaultService.asmx";
				runPing.Connection = this;
				pingThread.Name = "GetRepositoryPropertiesPing";
				pingThread.Start();

				try
				{
					_adminService.GetRepositoryProperties(nRepId,ref vRepInfo);
				}
				finally
				{
					if(runPing != null)
						runPing.SetExitFlag();
				}
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Returns a list of the users that have access to this repository.
		/// </summary>
		/// <param name="nRepID">Repository id.</param>
		/// <param name="bActiveUsersOnly">Only select active users?</param>
		/// <param name="vu">Resulting user array.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void GetRepositoryUserAccessList(int nRepID,bool bActiveUsersOnly,out VaultUser[] vu)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			// The out parameter is set to null first, so it is definitely assigned even if
			// CheckLoggedIn throws.
			vu = null;
			CheckLoggedIn();
			try
			{
				// Two different services are used: the cloak methods go through _clientService,
				// while repository, group and user administration go through _adminService.
				_adminService.GetRepositoryUserAccessList(nRepID,bActiveUsersOnly,out vu);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
	}

		/// <summary>
		/// Returns a list of the repositories that the specific user has access to.
		/// </summary>
		/// <param name="nUserID">User id.</param>
		/// <param name="vri">Resulting repository array.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void GetUserRepositoryAccessList(int nUserID,out VaultRepositoryInfo[] vri)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			// The out parameter is set to null before CheckLoggedIn so the compiler's definite
			// assignment rule holds on every path.
			vri = null;
			CheckLoggedIn();
			try
			{
				_adminService.GetUserRepositoriesAccessList(nUserID,out vri);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}


		/// <summary>
		/// Permanently removes a repository from the Vault server including all files and
		/// folders contained within it.
		/// </summary>
		/// <param name="nRepId">Id of repository to be deleted.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void DeleteRepository(int nRepId)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				System.Threading.Thread pingThread;
				PingThread runPing;
				// A ping thread runs alongside the long delete call and is stopped in the inner
				// finally through SetExitFlag. If the thread cannot be created, the method throws
				// before touching the timeout or calling the server.
				if(!PingThread.CreateThreadInstance(out pingThread, out runPing))
				{
					throw new Exception(Resources.ExceptionStrings.GetString("ErrorCreatingPingThread"));
				}
				runPing.Url = _strURLBase + "/VaultService.asmx";
				runPing.Connection = this;
				pingThread.Name = "DeleteRepositoryPing";
				pingThread.Start();

				// We want this web method to run forever, so crank up the timeout.
				int nSavedTimeout = _adminService.Timeout;
				// Raises the proxy timeout to three days (3*24*60*60*1000 = 259,200,000 ms) so a
				// long server-side delete is not cut off by the client. The saved value is
				// restored in the inner finally, so later calls on the same proxy get the normal
				// timeout whether the delete succeeds or throws.
				_adminService.Timeout = 3*24*60*60*1000;	// 3 days.

				try
				{
					_adminService.DeleteRepository(nRepId);
				}
				finally
				{
					// Set the timeout back.
					_adminService.Timeout = nSavedTimeout;

					// Stops the ping thread on every path out of the delete call. Without this the
					// thread would keep running after the method returns or throws.
					if(runPing != null)
						runPing.SetExitFlag();
				}
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}

		/// <summary>
		/// Gets the public RSA key that the Vault server uses to send credentials.
		/// </summary>
		/// <param name="strPubKey">Public RSA key currently in use by the Vault server.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void GetRSAKey(ref string strPubKey)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			// This method has no WebException handler, so connection failures reach the caller
			// unchanged. SoapException and other exceptions are rethrown with their original stack
			// intact.
			CheckLoggedIn();
			try
			{
				_adminService.GetRSAKey(ref strPubKey);
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			catch (System.Web.Services.Protocols.SoapException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}


		/// <summary>
		/// Returns all the groups that have access to this repository.
		/// </summary>
		/// <param name="repid">Repository to get groups of.</param>
		/// <param name="vGroups">Array of VaultGroupSummary objects describing shared groups.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void ListGroupsForRepository(int repid, ref VaultGroupSummary[] vGroups)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.ListGroupsForRepository(repid,ref vGroups);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		
		/// <summary>
		/// Gets an array containing all VaultGroup objects describing groups.
		/// </summary>
		/// <param name="vGroups">Array of VaultGroup objects describing groups.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void ListGroups(ref VaultGroup[] vGroups)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.ListGroups(ref vGroups);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Add a group visible to vault administrators.  Each user can access the group via share
		/// repositories.
		/// </summary>
		/// <param name="repid">ID of the repository.</param>
		/// <param name="strName">Desired unique group name.</param>
		/// <param name="strDescription">Group description.</param>
		/// <param name="vGroupMembers">List of users in the group.</param>
		/// <param name="groupShares">List of repositories to share with the group.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void AddGroup(int repid, string strName,string strDescription, VaultUser[] vGroupMembers,VaultGroupShare[] groupShares)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.AddGroup(repid,strName,strDescription,vGroupMembers,groupShares);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Deletes a group visible to vault administrators. This will revoke all access incurred
		/// by being a part of this group.
		/// </summary>
		/// <param name="nGroupId">Id of the group to delete.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void DeleteGroup(int nGroupId)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.DeleteGroup(nGroupId);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Edits a group visible to vault administrators.
		/// </summary>
		/// <param name="vGroup">Group to be edited.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void EditGroup(VaultGroupDetails vGroup)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.EditGroup(vGroup);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Gets the group details (such as shares and group members).
		/// </summary>
		/// <param name="groupid">ID of the group to retrieve details of.</param>
		/// <param name="vGroup">VaultGroupDetails object describing group.</param>
		/// <returns>An integer specifying the error, if any, that occured.</returns>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public int GetGroupDetails(int groupid, out VaultGroupDetails vGroup)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			// If the call throws, nRetval is never returned. The value 0 is only returned when the
			// server call completes, in which case the server's code replaces it.
			int nRetval = 0;
			CheckLoggedIn();
			try
			{
				// The server's result code is passed through as is. An error reported in this code
				// is not turned into an exception.
				nRetval = _adminService.GetGroupDetails(groupid, out vGroup);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
			return nRetval;
		}

		/// <summary>
		/// Gets an array containing all VaultUser objects describing users.
		/// </summary>
		/// <param name="vUsers">Array of VaultUser objects describing users.</param>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public void ListUsers(ref VaultUser[] vUsers)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			try
			{
				_adminService.ListUsers(ref vUsers);
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
		}
		/// <summary>
		/// Add a user visible to vault administrators and clients.
		/// </summary>
		/// <param name="vUser">User properties.</param>
		/// <returns>True if the user already exists, false otherwise.</returns>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public bool AddUser(ref VaultUser vUser)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			bool bRet = false;
			try
			{
				int rc = _adminService.AddUser(ref vUser);
				// The server result code 2207 is the only value mapped to true, meaning the user
				// already exists. Every other code returns false, including failures that are not
				// thrown as exceptions.
				if ( rc == 2207 )
					bRet = true;
			}
			catch (System.Net.WebException we)
			{
				throw new Exception(GetNoServerMessage(we));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
			return bRet;
		}
		
		/// <summary>
		/// Edits a user visible to vault administrators.
		/// </summary>
		/// <param name="vUser">User properties.</param>
		///<returns>True if the login change was specified and the login is not available.  False otherwise.</returns>
		///<exception cref="System.Net.WebException">Thrown when the server couldn't be contacted
		/// (but apparently a server did exist at the URL).</exception>
		public bool EditUser(VaultUser vUser)
		{
			string strAMethodName = null;
		
			if(SimpleLogger.Log.IsClassEnabled("connection"))
			{
				strAMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				SimpleLogger.Log.WriteLine("connection",strAMethodName + " started.");
			}
			
			CheckLoggedIn();
			bool bRet = false;
			try
			{
				int rc = _adminService.EditUser(vUser);
				// Only result code 2207 becomes true, meaning the requested login is not
				// available. All other codes return false.
				if ( rc == 2207 )
					bRet = true;
			}
			catch (System.Net.WebException)
			{                
				// Unlike the other methods, this reports a fixed message and does not pass the
				// WebException to GetNoServerMessage, so the details of the original error are not
				// in the message.
				throw new Exception(Resources.ExceptionStrings.GetString("NoMoreServerAtURL"));
			}
			catch (VaultAuthException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("AuthError"));
			}
			catch (VaultDbException)
			{                
				throw new Exception(Resources.ExceptionStrings.GetString("DBError"));
			}
			finally
			{
				if(strAMethodName!=null)
				{
					SimpleLogger.Log.WriteLine("connection",strAMethodName + " finished.");
				}
			}
			return bRet;
		}
	}
}

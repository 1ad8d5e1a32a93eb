/*
 * Exercises the admin service against a VaultServerStandIn that each test instance starts over its
 * own temp directory, which holds an empty repo folder and a users file with one admin account.
 * The test logs in at Admin level, then adds users, a repository and folder rights, and lists
 * users, groups and server options. It checks the returned data and the server's log file, whose
 * lines name the service method followed by the session's login.
 */
using System;
using System.IO;
using VaultClientNetLib;
using VaultLib;
using VaultServer.StandIn;
using Xunit;

namespace SytaTor.Tests.Vault
{
	/// <summary>
	/// Administration through the admin service of the Vault server stand-in.
	/// </summary>
	public class VaultAdminTests : IDisposable
	{
		private readonly string _dir;
		private readonly VaultServerStandIn _server;
		/// <summary>
		/// Each connection a test opens is added here so that Dispose can log it out before the
		/// server stops.
		/// </summary>
		private readonly System.Collections.Generic.List<VaultConnection> _connections = new System.Collections.Generic.List<VaultConnection>();

		public VaultAdminTests()
		{
			// The GUID suffix keeps repeated or parallel runs from sharing a directory.
			_dir = Path.Combine(Path.GetTempPath(), "vaultadmin_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(_dir, "repo"));
			File.WriteAllText(Path.Combine(_dir, "users.txt"), "admin:secret\n");
			_server = new VaultServerStandIn(_dir);
		}

		public void Dispose()
		{
			// A session left open keeps the test domain from unloading under Mono.
			foreach (VaultConnection c in _connections)
			{
				c.Logout();
			}
			// The server is stopped only after every logout, because Logout still calls it; the
			// directory delete is best effort.
			_server.Dispose();
			try { Directory.Delete(_dir, true); } catch { }
		}

		[Fact]
		public void Admin_UsersGroupsRepositoriesRightsOptions()
		{
			VaultConnection conn = new VaultConnection();
			_connections.Add(conn);
			conn.InitService(AccessLevelType.Admin);
			// The test treats a return of 0 from Login as success.
			Assert.Equal(0, conn.Login(_server.UrlBase, "admin", "secret"));

			VaultUser newUser = new VaultUser();
			newUser.Login = "jane";
			newUser.Password = "pw";
			// AddUser answers true when the login already exists.
			Assert.False(conn.AddUser(ref newUser));
			VaultUser again = new VaultUser();
			// This is the same login in other letter case: the server treats it as existing, so
			// only one "jane" is listed below.
			again.Login = "JANE";
			again.Password = "other";
			Assert.True(conn.AddUser(ref again));
			VaultUser[] users = null;
			conn.ListUsers(ref users);
			VaultGroup[] groups = null;
			conn.ListGroups(ref groups);
			conn.AddRepository("Second", true);
			conn.AddRights(new[] { new VaultFolderRightsItem(1, 2, 0, 3, "$/docs") });
			VaultServerOptions options = null;
			conn.ListServerOptions(ref options);

			Assert.Equal(new[] { "admin", "jane" }, Array.ConvertAll(users, u => u.Login));
			Assert.Equal(new[] { "admin", "jane" }, Assert.Single(groups).Members);
			Assert.Equal(_dir, options.WorkingDirectory);
			string log = File.ReadAllText(_server.LogPath);
			Assert.Contains("VaultAdminService.AddUser admin", log);
			Assert.Contains("add repository Second security True", log);
			Assert.Contains("add rights $/docs user 2 group 0 rights 3", log);
			Assert.Contains("VaultAdminService.ListServerOptions admin", log);
		}
	}
}

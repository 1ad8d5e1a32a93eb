using System;
using System.IO;
using System.Net;
using MantisLib;
using VaultClientNetLib;
using VaultServer.StandIn;
using Xunit;

namespace SytaTor.Tests.Vault
{
	/// <summary>
	/// Work items through the Dragnet service of the Vault server stand-in.
	/// </summary>
	public class VaultWorkItemTests : IDisposable
	{
		/// <summary>
		/// A new GUID-named folder for each test instance, so tests never share a repository, user
		/// list or log.
		/// </summary>
		private readonly string _dir;
		private readonly VaultServerStandIn _server;
		/// <summary>
		/// Every connection opened, so Dispose can log each one out.
		/// </summary>
		private readonly System.Collections.Generic.List<VaultConnection> _connections = new System.Collections.Generic.List<VaultConnection>();

		public VaultWorkItemTests()
		{
			_dir = Path.Combine(Path.GetTempPath(), "vaultdragnet_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(_dir, "repo"));
			// One user entry with the credentials every test logs in with, written before the
			// server is constructed over the directory.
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
			// Runs only after all sessions above have been logged out.
			_server.Dispose();
			// A failed delete is ignored so cleanup cannot fail a test.
			try { Directory.Delete(_dir, true); } catch { }
		}

		[Fact]
		public void WorkItems_AddQueryStatusesAndAttachment()
		{
			VaultConnection conn = new VaultConnection();
			// Recorded before login, so the session is still logged out if a later assertion
			// throws.
			_connections.Add(conn);
			conn.InitService(AccessLevelType.Client);
			Assert.Equal(0, conn.Login(_server.UrlBase, "admin", "secret"));
			conn.InitDragnetService();
			Assert.True(conn.LoggedIntoDragnet);

			MantisItem item = new MantisItem();
			item.Title = "Crash on save";
			// The item is passed by ref, and the test expects it to come back with ID 1 as the
			// first item on a fresh server.
			conn.AddItem(ref item);
			MantisItemExpanded[] found;
			CloudColl clouds;
			// The lowercase filter "crash" is expected to match the title "Crash on save".
			conn.QueryDragnetItems(new MantisItemQueryFilter { TitleContains = "crash" }, false, out found, out clouds);
			MantisStatus[] statuses;
			conn.ListDragnetStatuses(out statuses);

			Assert.Equal(1, item.ID);
			MantisItemExpanded e = Assert.Single(found);
			Assert.Equal("Crash on save", e.Title);
			Assert.Equal("Open", e.Status);
			Assert.Equal(new[] { "Open", "In Progress", "Closed" }, Array.ConvertAll(statuses, s => s.Name));

			byte[] log = System.Text.Encoding.UTF8.GetBytes("stack trace");
			// The returned request must be completed by the caller: set ContentLength before
			// opening the request stream, write exactly that many bytes, then get the response to
			// finish the upload.
			HttpWebRequest post = conn.UploadDragnetAttachment("1", "trace.txt", "the trace");
			post.ContentLength = log.Length;
			using (Stream s = post.GetRequestStream())
			{
				s.Write(log, 0, log.Length);
			}
			post.GetResponse().Close();
			string local = Path.Combine(_dir, "trace_copy.txt");
			long read = 0;
			// The target path and byte count are passed by ref, and the file is then read back
			// from local.
			conn.DownloadDragnetAttachment("1", "trace.txt", "trace.txt", ref local, ref read);

			Assert.Equal(log, File.ReadAllBytes(local));
			Assert.Contains("DragnetWebService.AddItem2 admin", File.ReadAllText(_server.LogPath));
		}

		private VaultConnection ConnectDragnet()
		{
			VaultConnection conn = new VaultConnection();
			_connections.Add(conn);
			conn.InitService(AccessLevelType.Client);
			Assert.Equal(0, conn.Login(_server.UrlBase, "admin", "secret"));
			conn.InitDragnetService();
			return conn;
		}

		[Fact]
		public void AddItemComment_IsStoredOnTheItem()
		{
			VaultConnection conn = ConnectDragnet();
			MantisItem item = new MantisItem();
			item.Title = "Slow query";
			conn.AddItem(ref item);

			Assert.Equal(0, conn.AddItemComment(item, new MantisItemComment { Comment = "seen on the test server" }));

			// The first comment on the item is logged with number 1.
			Assert.Contains("  comment 1: seen on the test server", File.ReadAllLines(_server.LogPath));
			MantisItem missing = new MantisItem { ID = 42 };
			// Item 42 was never added, so the call is expected to raise a SOAP fault.
			Assert.Throws<System.Web.Services.Protocols.SoapException>(() => conn.AddItemComment(missing, new MantisItemComment { Comment = "x" }));
		}

		[Fact]
		public void BatchModifyItemProperties_ChangesStatuses()
		{
			VaultConnection conn = ConnectDragnet();
			MantisItem item = new MantisItem();
			item.Title = "Crash on save";
			conn.AddItem(ref item);

			System.Collections.Generic.List<MantisBatchModifyItemProperties> list = new System.Collections.Generic.List<MantisBatchModifyItemProperties>
			{
				new MantisBatchModifyItemProperties { ItemID = 1, StatusID = 3 },
				new MantisBatchModifyItemProperties { ItemID = 9, StatusID = 3 }
			};
			// The overall call returns 0 even though one entry fails, because per-entry results
			// are written back into list.
			Assert.Equal(0, conn.BatchModifyDragnetItemProperties(ref list, new MantisItemComment { Comment = "fixed" }));
			MantisItemExpanded[] found;
			CloudColl clouds;
			conn.QueryDragnetItems(new MantisItemQueryFilter { TitleContains = "crash" }, false, out found, out clouds);

			// Item 1 reports 0, while item 9, which was never added, is expected to report 1400.
			Assert.Equal(new[] { 0, 1400 }, list.ConvertAll(b => b.Result).ToArray());
			// StatusID 3 is expected to give "Closed".
			Assert.Equal("Closed", Assert.Single(found).Status);
			Assert.Contains("  comment 1: fixed", File.ReadAllLines(_server.LogPath));
		}

		[Fact]
		public void TimeUnitLists_ComeFromTheServer()
		{
			// Written before connecting, so the server lists these lines in file order.
			File.WriteAllText(Path.Combine(_dir, "timeunits.txt"), "Minutes\nHours\nDays\n");
			File.WriteAllText(Path.Combine(_dir, "timelogtypes.txt"), "Development\nTesting\n");
			VaultConnection conn = ConnectDragnet();

			MantisTimeUnit[] units;
			MantisTimeLogType[] types;
			conn.ListDragnetTimeUnits(out units);
			conn.ListDragnetTimeLogTypes(out types);
			MantisTimeUnit[] units2;
			MantisTimeLogType[] types2;
			conn.ListDragnetTimeUnitsAndTimeLogTypes(out units2, out types2);

			Assert.Equal(new[] { "Minutes", "Hours", "Days" }, Array.ConvertAll(units, u => u.Name));
			// "Hours" is the second line and gets ID 2.
			Assert.Equal(2, units[1].ID);
			Assert.Equal(new[] { "Development", "Testing" }, Array.ConvertAll(types, t => t.Name));
			// The combined call is expected to return the same three units and two log types.
			Assert.Equal(3, units2.Length);
			Assert.Equal("Testing", types2[1].Name);
		}
	}
}

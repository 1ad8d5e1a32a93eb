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
	/// Work items through the Dragnet service of the Vault server stand-in (job 14).
	/// </summary>
	public class VaultWorkItemTests : IDisposable
	{
		private readonly string _dir;
		private readonly VaultServerStandIn _server;
		private readonly System.Collections.Generic.List<VaultConnection> _connections = new System.Collections.Generic.List<VaultConnection>();

		public VaultWorkItemTests()
		{
			_dir = Path.Combine(Path.GetTempPath(), "vaultdragnet_" + Guid.NewGuid().ToString("N"));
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
			_server.Dispose();
			try { Directory.Delete(_dir, true); } catch { }
		}

		[Fact]
		public void WorkItems_AddQueryStatusesAndAttachment()
		{
			VaultConnection conn = new VaultConnection();
			_connections.Add(conn);
			conn.InitService(AccessLevelType.Client);
			Assert.Equal(0, conn.Login(_server.UrlBase, "admin", "secret"));
			conn.InitDragnetService();
			Assert.True(conn.LoggedIntoDragnet);

			MantisItem item = new MantisItem();
			item.Title = "Crash on save";
			conn.AddItem(ref item);
			MantisItemExpanded[] found;
			CloudColl clouds;
			conn.QueryDragnetItems(new MantisItemQueryFilter { TitleContains = "crash" }, false, out found, out clouds);
			MantisStatus[] statuses;
			conn.ListDragnetStatuses(out statuses);

			Assert.Equal(1, item.ID);
			MantisItemExpanded e = Assert.Single(found);
			Assert.Equal("Crash on save", e.Title);
			Assert.Equal("Open", e.Status);
			Assert.Equal(new[] { "Open", "In Progress", "Closed" }, Array.ConvertAll(statuses, s => s.Name));

			byte[] log = System.Text.Encoding.UTF8.GetBytes("stack trace");
			HttpWebRequest post = conn.UploadDragnetAttachment("1", "trace.txt", "the trace");
			post.ContentLength = log.Length;
			using (Stream s = post.GetRequestStream())
			{
				s.Write(log, 0, log.Length);
			}
			post.GetResponse().Close();
			string local = Path.Combine(_dir, "trace_copy.txt");
			long read = 0;
			conn.DownloadDragnetAttachment("1", "trace.txt", "trace.txt", ref local, ref read);

			Assert.Equal(log, File.ReadAllBytes(local));
			Assert.Contains("DragnetWebService.AddItem2 admin", File.ReadAllText(_server.LogPath));
		}
	}
}

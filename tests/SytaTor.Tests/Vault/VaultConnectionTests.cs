/*
 * Runs VaultConnection against a VaultServerStandIn started for each test over a temp directory
 * whose repo folder is served as repository 1, named "Default" with root "$". The repository
 * starts at revision 1 with only a.txt. Connect tracks each connection, initializes it for an
 * access level and logs in as admin. Dispose logs every connection out, stops the server and
 * deletes the directory. Tests check the returned objects and the server log, which gets one line
 * per service call.
 */
using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using VaultClientNetLib;
using VaultLib;
using VaultServer.StandIn;
using Xunit;

namespace SytaTor.Tests.Vault
{
	/// <summary>
	/// The Vault client connection against the Vault server stand-in, started here on the port of
	/// its setting (a free port when unset) and stopped after each test.
	/// </summary>
	public class VaultConnectionTests : IDisposable
	{
		private readonly string _dir;
		private readonly VaultServerStandIn _server;
		private readonly System.Collections.Generic.List<VaultConnection> _connections = new System.Collections.Generic.List<VaultConnection>();

		public VaultConnectionTests()
		{
			_dir = Path.Combine(Path.GetTempPath(), "vaultserver_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(_dir, "repo"));
			File.WriteAllText(Path.Combine(_dir, "users.txt"), "admin:secret\n");
			// a.txt holds two LF-terminated lines, 11 bytes in all; downloads and CRCs are
			// compared against these bytes.
			File.WriteAllText(Path.Combine(_dir, "repo", "a.txt"), "alpha\nbeta\n");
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

		/// <summary>
		/// The connection is tracked before login, so it is still logged out in Dispose if the
		/// login assert fails.
		/// </summary>
		private VaultConnection Connect(AccessLevelType level)
		{
			VaultConnection conn = new VaultConnection();
			_connections.Add(conn);
			conn.InitService(level);
			Assert.Equal(0, conn.Login(_server.UrlBase, "admin", "secret"));
			return conn;
		}

		/// <summary>
		/// Reading every line lets a test compare the exact sequence of calls the server saw.
		/// </summary>
		private string[] Log()
		{
			return File.ReadAllLines(_server.LogPath);
		}

		[Fact]
		public void Login_ThenSessionCalls_ThenLogout()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			Assert.True(conn.Connected);
			// The test pins the service version reported after login at 110.
			Assert.Equal(110, conn.ServiceVersion);

			conn.ValidateSession();
			conn.Ping();
			conn.Logout();

			Assert.False(conn.Connected);
			// Login itself makes three calls: the version check, the public-key fetch, then Login.
			// Each session-bound call logs the session's login after its name.
			Assert.Equal(new[] { "VaultService.ValidateServiceVersions", "VaultService.GetPublicKey", "VaultService.Login admin", "VaultService.ValidateSession admin", "VaultService.Ping admin", "VaultService.Logout admin" }, Log());
		}

		[Fact]
		public void Login_WrongPassword_GivesTheServersError()
		{
			VaultConnection conn = new VaultConnection();
			_connections.Add(conn);
			conn.InitService(AccessLevelType.Client);

			SoapException e = Assert.Throws<SoapException>(() => conn.Login(_server.UrlBase, "admin", "wrong"));

			// The server's error arrives as a SoapException; GetSoapExceptionStatusCodeInt takes
			// the numeric status out of it.
			Assert.Equal(1101, VaultConnection.GetSoapExceptionStatusCodeInt(e));
			Assert.False(conn.Connected);
		}

		[Fact]
		public void ChangePassword_ThenLogsInWithTheNewOne()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			// A wrong old password is refused before the two valid changes; each valid change uses
			// the previous new password as its old one.
			Assert.Throws<SoapException>(() => conn.ChangePassword("wrong", "n3w"));
			conn.ChangePassword("secret", "n3w");
			conn.ChangePassword("n3w", "newer");
			conn.Logout();

			VaultConnection again = new VaultConnection();
			_connections.Add(again);
			again.InitService(AccessLevelType.Client);
			// A fresh connection after logout is refused the original password and accepts only
			// the last one set.
			Assert.Throws<SoapException>(() => again.Login(_server.UrlBase, "admin", "secret"));
			Assert.Equal(0, again.Login(_server.UrlBase, "admin", "newer"));
		}

		[Fact]
		public void Browse_RepositoriesAndTree()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);

			VaultRepositoryInfo[] reps = null;
			conn.GetRepositories(ref reps);
			VaultRepositoryInfo rep;
			// GetRepositoryInfo returns 0 and fills rep for repository 1.
			Assert.Equal(0, conn.GetRepositoryInfo(1, true, out rep));
			long rev = 0;
			VaultDateTime latest = VaultDate.EmptyDate();
			VaultRepositoryDelta rd = null;
			// Starting from revision 0 with an empty date, the test expects the full tree back:
			// the root "$" with its files.
			conn.GetRepositoryStructure(1, 0, -1, ref rev, VaultDate.EmptyDate(), ref latest, ref rd);

			Assert.Equal("Default", Assert.Single(reps).RepName);
			Assert.Equal(1, rep.RepID);
			Assert.Equal("$", rd.Root.Name);
			Assert.Equal("a.txt", Assert.Single(rd.Root.Files).Name);
			// The server reports each file's CRC-32 over its bytes on disk, the same value
			// FileCRC32 computes locally.
			Assert.Equal(new FileCRC32().GetCRC(File.ReadAllBytes(Path.Combine(_dir, "repo", "a.txt"))), rd.Root.Files[0].FileCRC);
		}

		[Fact]
		public void Get_DownloadsTheServedFile()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			byte[] served = File.ReadAllBytes(Path.Combine(_dir, "repo", "a.txt"));

			VaultRequestGetFile[] requests = { new VaultRequestGetFile("$/a.txt", 0, 0) };
			string downloadId = null;
			// BeginDownloadFiles fills each request's Response and returns a download id that the
			// following calls share until EndDownloadFiles.
			conn.BeginDownloadFiles(1, ref requests, ref downloadId);
			string local = Path.Combine(_dir, "got.txt");
			long read = 0;
			conn.DownloadFile(downloadId, requests[0], ref local, served.Length, ref read, null);

			MemoryStream streamed = new MemoryStream();
			string token;
			uint crc;
			long read2 = 0;
			// The same file is fetched a second time as a raw HTTP stream.
			// ReadDownloadFileFromStream copies the file into streamed and returns its file token
			// and CRC.
			using (HttpWebResponse resp = conn.GetDownloadFileStream(downloadId, true))
			using (Stream s = resp.GetResponseStream())
			{
				Assert.True(conn.ReadDownloadFileFromStream(s, streamed, out token, served.Length, ref read2, null, true, out crc));
			}
			// The download id is closed only after both reads, since both reads use it.
			conn.EndDownloadFiles(downloadId);

			Assert.Equal(served, File.ReadAllBytes(local));
			Assert.Equal(served, streamed.ToArray());
			// The token read from the stream must match the one BeginDownloadFiles put in the
			// request's response.
			Assert.Equal(requests[0].Response.FileToken, token);
			Assert.Equal(new FileCRC32().GetCRC(served), crc);
		}
		[Fact]
		public void CheckOut_IsListed_ThenUndoDropsIt()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);

			VaultRequestCheckOut[] co = { new VaultRequestCheckOut("$/a.txt", "editing") };
			conn.CheckOut(1, ref co);
			long rev = 0;
			VaultDateTime last = VaultDate.EmptyDate();
			bool complete;
			VaultCheckOutItem[] items;
			VaultCheckOutRelease[] released;
			// rev and last are passed by ref, so the second call below starts from the values the
			// first call returned.
			conn.GetCheckOutListChanges(1, ref rev, ref last, out complete, out items, out released);

			Assert.Equal(0, co[0].Response.Status);
			VaultCheckOutItem item = Assert.Single(items);
			Assert.Equal("$/a.txt", item.ItemPath);
			Assert.Equal("admin", item.UserLogin);

			VaultRequestUndoCheckOut[] undo = { new VaultRequestUndoCheckOut("$/a.txt") };
			conn.UndoCheckOut(1, ref undo);
			conn.GetCheckOutListChanges(1, ref rev, ref last, out complete, out items, out released);

			Assert.Empty(items);
			// After the undo, the check-out no longer appears in items and appears once in
			// released.
			Assert.Equal("$/a.txt", Assert.Single(released).ItemPath);
		}

		[Fact]
		public void AdminUndoCheckOut_ReleasesAnotherUsersCheckOut()
		{
			// The check-out is made on a Client-level session and released through a separate
			// Admin-level session, which routes the call to the admin service.
			VaultConnection user = Connect(AccessLevelType.Client);
			VaultRequestCheckOut[] co = { new VaultRequestCheckOut("$/a.txt", "editing") };
			user.CheckOut(1, ref co);

			VaultConnection admin = Connect(AccessLevelType.Admin);
			VaultRequestUndoCheckOut[] undo = { new VaultRequestUndoCheckOut("$/a.txt") };
			admin.AdminUndoCheckOut(1, ref undo);

			Assert.Equal(0, undo[0].Response.Status);
			Assert.Contains("VaultAdminService.UndoCheckOut admin", Log());
		}

		[Fact]
		public void CheckIn_MakesANewRevision_ThatGetReturns()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			byte[] newText = System.Text.Encoding.UTF8.GetBytes("alpha\nBETA\n");

			VaultRequestItem[] items = { new VaultRequestItem("$/a.txt", VaultRequestItem.CheckIn) };
			string txId = null;
			// BeginTx returns a transaction id and, for each item, a file token that UploadFile
			// uses to post the new contents.
			conn.BeginTx(1, ref items, ref txId, "change b");
			HttpWebRequest post = conn.UploadFile(txId, items[0].Response.FileToken);
			// HttpWebRequest requires ContentLength to be set before the request stream is opened.
			post.ContentLength = newText.Length;
			using (Stream s = post.GetRequestStream())
			{
				s.Write(newText, 0, newText.Length);
			}
			// Getting and closing the response finishes the upload before EndTx commits.
			post.GetResponse().Close();
			long newRevision = 0;
			VaultResponseItem[] responses = null;
			VaultDateTime begin = VaultDate.EmptyDate();
			conn.EndTx(txId, ref newRevision, ref responses, 0, ref begin);

			// The single check-in moves the revision from 1 to 2.
			Assert.Equal(2, newRevision);
			Assert.Equal(0, Assert.Single(responses).Status);

			// Both requests name the same path: the first gets the new text, and the one with 1 as
			// its last argument gets the original text.
			VaultRequestGetFile[] get = { new VaultRequestGetFile("$/a.txt", 0, 0), new VaultRequestGetFile("$/a.txt", 0, 1) };
			string downloadId = null;
			conn.BeginDownloadFiles(1, ref get, ref downloadId);
			string local = Path.Combine(_dir, "after.txt");
			string first = Path.Combine(_dir, "first.txt");
			long read = 0;
			conn.DownloadFile(downloadId, get[0], ref local, newText.Length, ref read, null);
			conn.DownloadFile(downloadId, get[1], ref first, get[1].Response.FileLength, ref read, null);
			conn.EndDownloadFiles(downloadId);
			Assert.Equal(newText, File.ReadAllBytes(local));
			Assert.Equal("alpha\nbeta\n", File.ReadAllText(first));
		}

		[Fact]
		public void EndTx_WithAnItemNeverUploaded_MakesNoRevision()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			VaultRequestItem[] items = { new VaultRequestItem("$/a.txt", VaultRequestItem.CheckIn) };
			string txId = null;
			conn.BeginTx(1, ref items, ref txId, "nothing sent");
			long newRevision = 0;
			VaultResponseItem[] responses = null;
			VaultDateTime begin = VaultDate.EmptyDate();

			// EndTx signals failure with a nonzero return, and the item's status carries the
			// server's code.
			Assert.NotEqual(0, conn.EndTx(txId, ref newRevision, ref responses, 0, ref begin));
			Assert.Equal(1211, Assert.Single(responses).Status);
			// The revision stays at 1 and the file keeps a single version.
			Assert.Equal(1, newRevision);
			VaultObjectVersionInfo[] versions = null;
			conn.GetObjectVersionList(Assert.Single(Structure(conn, false).Root.Files).ID, ref versions, false);
			Assert.Single(versions);
		}
		[Fact]
		public void History_Label_Cloak_ComeBackTyped()
		{
			File.WriteAllText(Path.Combine(_dir, "repo", "b.txt"), "bravo\n");
			VaultConnection conn = Connect(AccessLevelType.Client);
			// b.txt is checked in first, so revision 2 belongs to b.txt and a.txt's change becomes
			// revision 3; a.txt's history must leave out b.txt's change.
			CheckIn(conn, "$/b.txt", "b2\n", "other file");
			Assert.Equal(3, CheckIn(conn, "$/a.txt", "v2\n", "second version"));

			VaultHistoryQueryRequest q = new VaultHistoryQueryRequest();
			q.RepID = 1;
			q.TopName = "$/a.txt";
			int rows = 0;
			string token = null;
			// HistoryBegin returns a row count and a token. HistoryFetch takes a start index and
			// an end index of rows - 1, so the end index is inclusive. HistoryEnd then releases
			// the token.
			conn.HistoryBegin(q, 100, ref rows, ref token);
			VaultHistoryItem[] history = null;
			conn.HistoryFetch(token, 0, rows - 1, ref history);
			conn.HistoryEnd(token);

			VaultHistoryItem h = Assert.Single(history);
			Assert.Equal("second version", h.Comment);
			Assert.Equal("admin", h.UserLogin);
			// Version counts a.txt's own versions (2), while its repository revision was 3.
			Assert.Equal(2, h.Version);

			VaultLabelItem label = new VaultLabelItem();
			label.ItemPath = "$/a.txt";
			label.Label = "Release 1";
			Assert.Equal(0, conn.AddLabel(1, ref label));
			// The first label in the repository gets ID 1.
			Assert.Equal(1, label.LabelResult.LabelID);

			conn.CloakObject(1, "$/a.txt");
			VaultNameValueCollection cloaked = null;
			conn.ListCloakedObjects(1, ref cloaked);
			Assert.Equal("$/a.txt", cloaked.GetKey(0));

			conn.CloakObjects(1, new[] { "$/b.txt" });
			VaultNameValueCollection folders = null, files = null;
			// This overload returns cloaked folders and files separately; file keys are paths and
			// values are the login that cloaked them.
			conn.ListCloakedObjects(1, ref folders, ref files);
			Assert.Empty(folders);
			Assert.Equal(new[] { "$/a.txt", "$/b.txt" }, files.AllKeys);
			Assert.Equal("admin", files["$/b.txt"]);
			conn.UnCloakObject(1, "$/a.txt");
			conn.UnCloakObjects(1, new[] { "$/b.txt" });
			conn.ListCloakedObjects(1, ref cloaked);
			// Uncloaking works for both the single-path and array forms, leaving nothing cloaked.
			Assert.Empty(cloaked);
		}
		[Fact]
		public void Shelve_StoresTheFileWithoutANewRevision()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			byte[] text = System.Text.Encoding.UTF8.GetBytes("work in progress\n");
			ShelvesetDetails ss = new ShelvesetDetails();
			ss.Name = "wip";
			ss.ItemPaths = new[] { "$/a.txt" };

			string shelveId;
			// Begin returns 0 and a shelve id; the upload posts against that id with "0" as its
			// token and true as an extra flag.
			Assert.Equal(0, conn.BeginSaveShelveSet(ss, false, out shelveId));
			HttpWebRequest post = conn.UploadFile(shelveId, "0", true);
			post.ContentLength = text.Length;
			using (Stream s = post.GetRequestStream())
			{
				s.Write(text, 0, text.Length);
			}
			post.GetResponse().Close();
			long ssid;
			Assert.Equal(0, conn.EndSaveShelveSet(shelveId, out ssid));

			Assert.Equal(1, ssid);
			// The server logs the shelved path and byte count: "work in progress\n" is 17 bytes.
			Assert.Contains("  shelved $/a.txt 17 bytes", Log());
			// Shelving leaves the served file unchanged.
			Assert.Equal("alpha\nbeta\n", File.ReadAllText(Path.Combine(_dir, "repo", "a.txt")));
		}

		/// <summary>
		/// Runs BeginTx, the upload and EndTx for one file and returns the revision that EndTx
		/// reports; item statuses are not checked here.
		/// </summary>
		private long CheckIn(VaultConnection conn, string path, string text, string comment)
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
			VaultRequestItem[] items = { new VaultRequestItem(path, VaultRequestItem.CheckIn) };
			string txId = null;
			conn.BeginTx(1, ref items, ref txId, comment);
			HttpWebRequest post = conn.UploadFile(txId, items[0].Response.FileToken);
			post.ContentLength = data.Length;
			using (Stream s = post.GetRequestStream())
			{
				s.Write(data, 0, data.Length);
			}
			post.GetResponse().Close();
			long rev = 0;
			VaultResponseItem[] responses = null;
			VaultDateTime begin = VaultDate.EmptyDate();
			conn.EndTx(txId, ref rev, ref responses, 0, ref begin);
			return rev;
		}

		/// <summary>
		/// Fetches the whole tree from revision 0; compressed selects the overload flag for a
		/// compressed delta, which the server logs.
		/// </summary>
		private VaultRepositoryDelta Structure(VaultConnection conn, bool compressed)
		{
			long rev = 0;
			VaultDateTime latest = VaultDate.EmptyDate();
			VaultRepositoryDelta rd = null;
			conn.GetRepositoryStructure(1, 0, -1, compressed, ref rev, VaultDate.EmptyDate(), ref latest, ref rd);
			return rd;
		}

		[Fact]
		public void Browse_FolderEntries_OfASubFolder_Sorted()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "repo", "sub", "deep"));
			File.WriteAllText(Path.Combine(_dir, "repo", "sub", "z.txt"), "z\n");
			File.WriteAllText(Path.Combine(_dir, "repo", "sub", "b.txt"), "b\n");
			File.WriteAllText(Path.Combine(_dir, "repo", "sub", "deep", "d.txt"), "d\n");
			VaultConnection conn = Connect(AccessLevelType.Client);
			// The root has only the sub folder; its ID and version feed GetFolderEntries.
			VaultFolderDelta sub = Assert.Single(Structure(conn, false).Root.Folders);

			VaultFolderDelta entries;
			Assert.Equal(0, conn.GetFolderEntries(1, sub.ID, sub.Version, out entries));

			Assert.Equal("sub", entries.Name);
			// Files come back sorted by name, although z.txt was written first.
			Assert.Equal(new[] { "b.txt", "z.txt" }, Array.ConvertAll(entries.Files, f => f.Name));
			Assert.Equal("deep", Assert.Single(entries.Folders).Name);
			// Entries go one level deep: the child folder comes without its files.
			Assert.Null(entries.Folders[0].Files);
		}

		[Fact]
		public void Browse_ObjectVersionList_GrowsWithCheckIns()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			CheckIn(conn, "$/a.txt", "alpha\nBETA\n", "upper beta");
			long objId = Assert.Single(Structure(conn, false).Root.Files).ID;

			VaultObjectVersionInfo[] versions = null;
			conn.GetObjectVersionList(objId, ref versions, false);

			// Versions come back in ascending order, one per version, each carrying the comment
			// and login of its check-in.
			Assert.Equal(new long[] { 1, 2 }, Array.ConvertAll(versions, v => v.Version));
			Assert.Equal("upper beta", versions[1].Comment);
			Assert.Equal("admin", versions[1].UserLogin);
		}

		[Fact]
		public void Browse_CompressedDelta_IsDownloadedAndDecoded()
		{
			File.WriteAllText(Path.Combine(_dir, "repo", "b.txt"), "bravo\n");
			VaultConnection conn = Connect(AccessLevelType.Client);
			VaultRepositoryDelta plain = Structure(conn, false);

			VaultRepositoryDelta rd = Structure(conn, true);

			Assert.Equal("$", rd.Root.Name);
			Assert.Equal(new[] { "a.txt", "b.txt" }, Array.ConvertAll(rd.Root.Files, f => f.Name));
			Assert.Equal(plain.Root.Files[1].FileCRC, rd.Root.Files[1].FileCRC);
			// "bravo\n" is 6 bytes.
			Assert.Equal(6, rd.Root.Files[1].FileLength);
			// A log line beginning "  compressed delta " shows that the compressed path was taken.
			Assert.Contains(Log(), l => l.StartsWith("  compressed delta "));
		}

		[Fact]
		public void VersionHistory_OneRowPerTransaction_NewestFirst()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			CheckIn(conn, "$/a.txt", "one\n", "first");
			CheckIn(conn, "$/a.txt", "two\n", "second");

			VaultHistoryQueryRequest q = new VaultHistoryQueryRequest();
			q.RepID = 1;
			q.TopName = "$/a.txt";
			int rows = 0;
			string token = null;
			conn.VersionHistoryBegin(100, 1, 0, q, ref rows, ref token);
			VaultTxHistoryItem[] items = null;
			conn.VersionHistoryFetch(token, 0, rows - 1, ref items);
			conn.VersionHistoryEnd(token);

			// Only the two check-ins count as rows, not the file's first version.
			Assert.Equal(2, rows);
			Assert.Equal(new[] { "second", "first" }, Array.ConvertAll(items, i => i.Comment));
			// The second check-in is revision 3, after the first at 2.
			Assert.Equal(3, items[0].TxID);
		}

		[Fact]
		public void LabelQuery_MainAndRecursiveSets()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "repo", "sub"));
			File.WriteAllText(Path.Combine(_dir, "repo", "sub", "s.txt"), "s\n");
			VaultConnection conn = Connect(AccessLevelType.Client);
			VaultLabelItem onRoot = new VaultLabelItem { ItemPath = "$", Label = "root label" };
			VaultLabelItem onFile = new VaultLabelItem { ItemPath = "$/sub/s.txt", Label = "file label" };
			conn.AddLabel(1, ref onRoot);
			conn.AddLabel(1, ref onFile);

			long main, below;
			string token;
			// main counts labels on "$" itself, and below counts labels on items under it; both
			// fetches use inclusive ranges ending at count - 1.
			conn.BeginLabelQuery(1, "$", 0, true, false, true, true, 100L, out main, out below, out token);
			VaultLabelItemX[] mainItems, belowItems;
			conn.GetLabelQueryItems_Main(token, 0, main - 1, out mainItems);
			conn.GetLabelQueryItems_Recursive(token, 0, below - 1, out belowItems);
			conn.EndLabelQuery(token);

			Assert.Equal("root label", Assert.Single(mainItems).Label);
			VaultLabelItemX x = Assert.Single(belowItems);
			Assert.Equal("$/sub/s.txt", x.ItemPath);
			// The file label was added second, so its ID is 2.
			Assert.Equal(2, x.LabelID);
		}

		[Fact]
		public void Blame_GivesEachLineItsVersion()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);
			CheckIn(conn, "$/a.txt", "alpha\nBETA\n", "upper beta");
			CheckIn(conn, "$/a.txt", "alpha\nBETA\ngamma\n", "add gamma");

			VaultBlameNode[] blames = null;
			Assert.Equal(0, conn.Blame(1, "$/a.txt", 1, 3, ref blames));

			// Each line gets the version that introduced it: alpha from 1, BETA from 2, gamma from
			// 3.
			Assert.Equal(new long[] { 1, 2, 3 }, Array.ConvertAll(blames, b => b.Version));
			Assert.Equal("gamma", blames[2].Line);
			Assert.Equal("admin", blames[2].UserLogin);
		}

		[Fact]
		public void FindInFilesByFolder_ReturnsMatchingLines()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "repo", "sub"));
			File.WriteAllText(Path.Combine(_dir, "repo", "sub", "s.txt"), "one\nBeta two\n");
			VaultConnection conn = Connect(AccessLevelType.Client);

			FindInFilesData[] found;
			FindInFilesByFolderQuery q = new FindInFilesByFolderQuery { RepID = 1, FolderPath = "$", SearchText = "beta" };
			// The search ignores case here: "beta" matches in a.txt and "Beta two" in sub/s.txt,
			// with 1-based line numbers.
			Assert.Equal(0, conn.FindInFilesByFolder(q, true, out found));

			Assert.Equal(new[] { "$/a.txt", "$/sub/s.txt" }, Array.ConvertAll(found, f => f.ItemPath));
			Assert.Equal(2, found[1].LineNumber);
			Assert.Equal("Beta two", found[1].Line);
		}

		[Fact]
		public void Watchers_SubscribeListUnsubscribe()
		{
			VaultConnection conn = Connect(AccessLevelType.Client);

			conn.SubscribeWatcher(1, "$/a.txt", VaultWatcherType.File);
			VaultWatcher[] watchers = null;
			conn.ListWatchers(1, ref watchers);
			VaultWatcher w = Assert.Single(watchers);
			// Unsubscribe takes the object ID from the listed watcher, not the path.
			conn.UnsubscribeWatcher(w.ObjID, VaultWatcherType.File);
			VaultWatcher[] after = null;
			conn.ListWatchers(1, ref after);

			Assert.Equal("$/a.txt", w.Path);
			Assert.Equal(Assert.Single(Structure(conn, false).Root.Files).ID, w.ObjID);
			// The test accepts either null or an empty array for the emptied list.
			Assert.True(after == null || after.Length == 0);
		}
	}
}

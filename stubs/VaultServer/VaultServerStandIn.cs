// Stand-in for the Vault server (which cannot run here). It answers the SOAP 1.1 calls
// (document/literal, wrapped) of VaultClientNetLib's proxies with XmlSerializer over VaultLib's
// own types, serves one small repository from a folder, and appends every operation it receives
// to <folder>/operations.log.
//
// Folder layout:
//   <folder>/users.txt   one "login:password" per line
//   <folder>/repo/...    the files of the repository's root $ (one repository, id 1, "Default")
//   <folder>/timeunits.txt, timelogtypes.txt   work item time units and time log types, one a line
//   <folder>/deltas/     compressed tree deltas it writes for download
//
// Endpoints under http://127.0.0.1:<port>/VaultService: VaultService.asmx, VaultAdminService.asmx,
// Handlers/VaultFileDownloadHandler.ashx, Handlers/VaultFileUploadHandler.ashx; and
// /Vault/DragnetWebService.asmx. As an HTTP proxy (on 127.0.0.1 at ProxyPort, a free port) it
// answers any absolute URL ending in std_version.xml with <folder>/std_version.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using MantisLib;
using VaultLib;

namespace VaultServer.StandIn
{
	public sealed class VaultServerStandIn : IDisposable
	{
		public const string VaultNamespace = "http://www.dorlaren.com/schemas/vault";
		public const string DragnetNamespace = "http://www.dorlaren.com/schemas/dragnet";
		public const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		/// <summary>
		/// The setting that names the port.
		/// </summary>
		public const string PortSetting = "VAULT_STANDIN_PORT";
		public const int ServiceVersion = 110;

		private readonly HttpListener _listener = new HttpListener();
		private readonly Thread _thread;
		private readonly TcpListener _proxy;
		private readonly Thread _proxyThread;
		private readonly string _folder;
		private readonly int _port;
		private readonly RSACryptoServiceProvider _rsa = new RSACryptoServiceProvider(1024);
		/// <summary>
		/// Each login's password hash (VaultUserCrypt.HashPassword), as ChangePassword sends it.
		/// </summary>
		private readonly Dictionary<string, string> _users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
		private readonly Dictionary<string, string> _cookieTokens = new Dictionary<string, string>();
		private readonly Dictionary<string, List<byte[]>> _downloads = new Dictionary<string, List<byte[]>>();
		private readonly object _lock = new object();
		private readonly Dictionary<string, XmlSerializer> _serializers = new Dictionary<string, XmlSerializer>();
		private long _revision = 1;
		private long _checkOutRevision = 1;
		private readonly Dictionary<string, VaultCheckOutItem> _checkOuts = new Dictionary<string, VaultCheckOutItem>(StringComparer.OrdinalIgnoreCase);
		private readonly List<KeyValuePair<long, string>> _releases = new List<KeyValuePair<long, string>>();
		private readonly Dictionary<string, Transaction> _transactions = new Dictionary<string, Transaction>();
		private readonly List<MantisItem> _workItems = new List<MantisItem>();
		private readonly List<VaultHistoryItem> _history = new List<VaultHistoryItem>();
		private readonly Dictionary<string, List<VaultHistoryItem>> _historyQueries = new Dictionary<string, List<VaultHistoryItem>>();
		private readonly List<VaultLabelItem> _labels = new List<VaultLabelItem>();
		/// <summary>
		/// Cloaked items: the path and the login of the user who cloaked it.
		/// </summary>
		private readonly List<KeyValuePair<string, string>> _cloaked = new List<KeyValuePair<string, string>>();
		private readonly List<Transaction> _shelvesets = new List<Transaction>();
		private readonly Dictionary<string, byte[]> _attachments = new Dictionary<string, byte[]>();
		private static readonly string[] _statusNames = { "Open", "In Progress", "Closed" };
		private readonly Dictionary<string, List<Revision>> _revisions = new Dictionary<string, List<Revision>>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, object[]> _queries = new Dictionary<string, object[]>();
		private readonly List<KeyValuePair<string, VaultWatcher>> _watchers = new List<KeyValuePair<string, VaultWatcher>>();
		private readonly Dictionary<int, List<string>> _comments = new Dictionary<int, List<string>>();

		/// <summary>
		/// One version of a file: version 1 is the file as found in the folder, each check-in
		/// adds one.
		/// </summary>
		private sealed class Revision
		{
			public long Version;
			public long TxID;
			public string User;
			public string Comment;
			public byte[] Data;
		}

		/// <summary>
		/// An open transaction: its items and the bytes uploaded for them.
		/// </summary>
		private sealed class Transaction
		{
			public string User;
			public string Comment;
			public DateTime Begin;
			public VaultRequestItem[] Items;
			public readonly Dictionary<string, byte[]> Uploads = new Dictionary<string, byte[]>();
		}
		private volatile bool _stopping;

		/// <summary>
		/// Starts the stand-in on 127.0.0.1 at the port of the setting (a free port when it is
		/// unset or 0), serving the given folder.
		/// </summary>
		public VaultServerStandIn(string folder)
		{
			_folder = folder;
			_port = PortFromSetting();
			LoadUsers();
			_listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
			_listener.Start();
			_thread = new Thread(Serve);
			_thread.IsBackground = true;
			_thread.Name = "VaultServerStandIn";
			_thread.Start();

			_proxy = new TcpListener(IPAddress.Loopback, 0);
			_proxy.Start();
			_proxyThread = new Thread(ServeProxy);
			_proxyThread.IsBackground = true;
			_proxyThread.Name = "VaultServerStandIn proxy";
			_proxyThread.Start();
		}

		/// <summary>
		/// The port of the HTTP proxy side.
		/// </summary>
		public int ProxyPort { get { return ((IPEndPoint)_proxy.LocalEndpoint).Port; } }

		public int Port { get { return _port; } }

		/// <summary>
		/// The URL base a client logs in to.
		/// </summary>
		public string UrlBase { get { return "http://127.0.0.1:" + _port + "/VaultService"; } }

		public string LogPath { get { return Path.Combine(_folder, "operations.log"); } }

		public string RepositoryFolder { get { return Path.Combine(_folder, "repo"); } }

		public static int PortFromSetting()
		{
			int port;
			string value = Environment.GetEnvironmentVariable(PortSetting);
			if (!string.IsNullOrEmpty(value) && int.TryParse(value, out port) && port > 0)
			{
				return port;
			}
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public void Dispose()
		{
			_stopping = true;
			try
			{
				_listener.Stop();
				_listener.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				_proxy.Stop();
			}
			catch (Exception)
			{
			}
			_thread.Join(5000);
			_proxyThread.Join(5000);
			_rsa.Dispose();
		}

		private void LoadUsers()
		{
			string path = Path.Combine(_folder, "users.txt");
			if (!File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				int colon = line.IndexOf(':');
				if (colon > 0)
				{
					string login = line.Substring(0, colon).Trim();
					_users[login] = VaultUserCrypt.HashPassword(login, line.Substring(colon + 1).Trim());
				}
			}
		}

		private void Log(string text)
		{
			lock (_lock)
			{
				File.AppendAllText(LogPath, text + Environment.NewLine);
			}
		}

		private void Serve()
		{
			while (!_stopping)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = _listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
			}
		}

		private void Handle(HttpListenerContext ctx)
		{
			try
			{
				string rawUrl = ctx.Request.RawUrl;
				string path = ctx.Request.Url.AbsolutePath;
				if (path.EndsWith("/VaultService.asmx", StringComparison.OrdinalIgnoreCase))
				{
					HandleSoap(ctx, "VaultService", VaultNamespace);
				}
				else if (path.EndsWith("/VaultAdminService.asmx", StringComparison.OrdinalIgnoreCase))
				{
					HandleSoap(ctx, "VaultAdminService", VaultNamespace);
				}
				else if (path.EndsWith("/DragnetWebService.asmx", StringComparison.OrdinalIgnoreCase))
				{
					HandleSoap(ctx, "DragnetWebService", DragnetNamespace);
				}
				else if (path.EndsWith("/Handlers/VaultFileDownloadHandler.ashx", StringComparison.OrdinalIgnoreCase))
				{
					HandleDownload(ctx);
				}
				else if (path.EndsWith("/AttachmentUpload.aspx", StringComparison.OrdinalIgnoreCase) || path.EndsWith("/AttachmentDownload.aspx", StringComparison.OrdinalIgnoreCase))
				{
					HandleAttachment(ctx);
				}
				else if (path.EndsWith("/Handlers/VaultFileUploadHandler.ashx", StringComparison.OrdinalIgnoreCase))
				{
					HandleUpload(ctx);
				}
				else
				{
					Log("404 " + path);
					WriteBytes(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
				}
			}
			catch (Exception e)
			{
				try
				{
					Log("ERROR " + e.Message);
					WriteBytes(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// The proxy side: one request per connection; a GET of an absolute URL ending in
		/// std_version.xml gets the folder's version file, anything else 404.
		/// </summary>
		private void ServeProxy()
		{
			while (!_stopping)
			{
				TcpClient client;
				try
				{
					client = _proxy.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				using (client)
				{
					try
					{
						NetworkStream ns = client.GetStream();
						StreamReader reader = new StreamReader(ns, Encoding.ASCII);
						string requestLine = reader.ReadLine() ?? string.Empty;
						string header;
						while (!string.IsNullOrEmpty(header = reader.ReadLine()))
						{
						}
						string[] parts = requestLine.Split(' ');
						string url = (parts.Length > 1) ? parts[1] : string.Empty;
						byte[] body;
						string status;
						string file = Path.Combine(_folder, "std_version.xml");
						if (parts[0] == "GET" && url.EndsWith("std_version.xml", StringComparison.OrdinalIgnoreCase) && File.Exists(file))
						{
							Log("PROXY GET " + url);
							body = File.ReadAllBytes(file);
							status = "200 OK";
						}
						else
						{
							Log("PROXY 404 " + url);
							body = Encoding.ASCII.GetBytes("not found");
							status = "404 Not Found";
						}
						byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
						ns.Write(head, 0, head.Length);
						ns.Write(body, 0, body.Length);
						ns.Flush();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private static void WriteBytes(HttpListenerContext ctx, int status, string contentType, byte[] body)
		{
			ctx.Response.StatusCode = status;
			// One request per connection: no idle connection outlives a test.
			ctx.Response.KeepAlive = false;
			ctx.Response.ContentType = contentType;
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.OutputStream.Close();
		}

		#region SOAP

		/// <summary>
		/// A server fault: the status code goes first in the fault string.
		/// </summary>
		private sealed class Fault : Exception
		{
			public Fault(int code, string text) : base(code + " : " + text) { }
		}

		/// <summary>
		/// One SOAP call: its parameters in, its result and out parameters back.
		/// </summary>
		private sealed class Call
		{
			public string Service;
			public string Operation;
			public string Namespace;
			public XmlElement Body;
			public string Token;
			public string User;
			public readonly List<KeyValuePair<string, object>> Out = new List<KeyValuePair<string, object>>();
			public readonly List<Type> OutTypes = new List<Type>();
			public VaultServerStandIn Server;
			public HttpListenerContext Context;

			public T Arg<T>(string name)
			{
				foreach (XmlNode n in Body.ChildNodes)
				{
					if (n is XmlElement && n.LocalName == name)
					{
						return (T)Server.Serializer(typeof(T), name, Namespace).Deserialize(new XmlNodeReader(n));
					}
				}
				return default(T);
			}

			public void Result<T>(string name, T value)
			{
				Out.Add(new KeyValuePair<string, object>(name, value));
				OutTypes.Add(typeof(T));
			}
		}

		private XmlSerializer Serializer(Type t, string name, string ns)
		{
			string key = t.FullName + "|" + name + "|" + ns;
			lock (_serializers)
			{
				XmlSerializer s;
				if (!_serializers.TryGetValue(key, out s))
				{
					s = new XmlSerializer(t, new XmlRootAttribute(name) { Namespace = ns });
					_serializers[key] = s;
				}
				return s;
			}
		}

		private void HandleSoap(HttpListenerContext ctx, string service, string ns)
		{
			XmlDocument req = new XmlDocument();
			req.Load(ctx.Request.InputStream);
			XmlNamespaceManager nsm = new XmlNamespaceManager(req.NameTable);
			nsm.AddNamespace("soap", SoapNamespace);
			XmlElement body = (XmlElement)req.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm);
			Call call = new Call();
			call.Service = service;
			call.Operation = body.LocalName;
			call.Namespace = ns;
			call.Body = body;
			call.Server = this;
			call.Context = ctx;
			XmlNode token = req.SelectSingleNode("/soap:Envelope/soap:Header/*[local-name()='VaultAuth']/*[local-name()='Token']", nsm);
			call.Token = (token != null) ? token.InnerText : null;
			if (call.Token == null && ctx.Request.Cookies["_authHdr"] != null)
			{
				call.Token = ctx.Request.Cookies["_authHdr"].Value;
			}
			if (call.Token == null && ctx.Request.Cookies["ASP.NET_SessionId"] != null)
			{
				// Calls without the VaultAuth header (Ping) are known by the session cookie set at
				// login.
				lock (_lock)
				{
					string viaCookie;
					if (_cookieTokens.TryGetValue(ctx.Request.Cookies["ASP.NET_SessionId"].Value, out viaCookie))
					{
						call.Token = viaCookie;
					}
				}
			}

			try
			{
				Dispatch(call);
			}
			catch (Fault f)
			{
				Log(service + "." + call.Operation + " FAULT " + f.Message);
				WriteFault(ctx, f.Message);
				return;
			}

			XmlDocument resp = new XmlDocument();
			XmlElement env = resp.CreateElement("soap", "Envelope", SoapNamespace);
			resp.AppendChild(env);
			XmlElement rbody = resp.CreateElement("soap", "Body", SoapNamespace);
			env.AppendChild(rbody);
			XmlElement wrapper = resp.CreateElement(call.Operation + "Response", ns);
			rbody.AppendChild(wrapper);
			for (int i = 0; i < call.Out.Count; i++)
			{
				object value = call.Out[i].Value;
				if (value == null)
				{
					continue;
				}
				XmlDocument part = new XmlDocument();
				using (XmlWriter w = part.CreateNavigator().AppendChild())
				{
					Serializer(call.OutTypes[i], call.Out[i].Key, ns).Serialize(w, value);
				}
				wrapper.AppendChild(resp.ImportNode(part.DocumentElement, true));
			}
			byte[] bytes = Encoding.UTF8.GetBytes(resp.OuterXml);
			WriteBytes(ctx, 200, "text/xml; charset=utf-8", bytes);
		}

		private static void WriteFault(HttpListenerContext ctx, string message)
		{
			string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body><soap:Fault>" +
				"<faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(message) + "</faultstring><detail /></soap:Fault></soap:Body></soap:Envelope>";
			WriteBytes(ctx, 500, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(xml));
		}

		private string RequireSession(Call call)
		{
			lock (_lock)
			{
				string user;
				if (call.Token == null || !_sessions.TryGetValue(call.Token, out user))
				{
					throw new Fault(1003, "FailNotLoggedIn");
				}
				call.User = user;
				return user;
			}
		}

		private void Dispatch(Call call)
		{
			string op = call.Operation;
			switch (op)
			{
				case "ValidateServiceVersions":
					Log(call.Service + "." + op);
					call.Result("ValidateServiceVersionsResult", new int[] { ServiceVersion });
					return;
				case "GetPublicKey":
				{
					Log(call.Service + "." + op);
					RSAParameters p = _rsa.ExportParameters(false);
					call.Result("GetPublicKeyResult", 0);
					call.Result("publicKey", p.Modulus);
					call.Result("exponent", p.Exponent);
					return;
				}
				case "Login":
					DoLogin(call);
					return;
			}

			string user = RequireSession(call);
			Log(call.Service + "." + op + " " + user);
			switch (op)
			{
				case "Logout":
					lock (_lock)
					{
						_sessions.Remove(call.Token);
					}
					call.Result("LogoutResult", 0);
					return;
				case "Ping":
				case "ValidateSession":
					call.Result(op + "Result", 0);
					return;
				case "ChangePassword":
					DoChangePassword(call, user);
					return;
				case "GetRepositories":
					call.Result("GetRepositoriesResult", 0);
					call.Result("reps", new VaultRepositoryInfo[] { RepositoryInfo() });
					return;
				case "GetRepositoryInfo":
					// Only repository id 1 exists here, so any other id faults, even one named by
					// an earlier AddRepository call; the server keeps every repository it has and
					// answers for each of them.
					if (call.Arg<int>("nRepID") != 1)
					{
						throw new Fault(1300, "FailInvalidRepository");
					}
					call.Result("GetRepositoryInfoResult", 0);
					call.Result("rep", RepositoryInfo());
					return;
				case "GetRepositoryStructure":
				{
					VaultRepositoryDelta rd = new VaultRepositoryDelta();
					rd.Root = BuildTree(RepositoryFolder, "$");
					if (call.Arg<bool>("bUseDBDeltaOnCacheMiss"))
					{
						// The stand-in has no delta cache, so every such request is a miss: the
						// tree goes out as a compressed delta to download, named by the root.
						rd.Root = CompressedDelta((VaultFolderDelta)rd.Root);
					}
					call.Result("GetRepositoryStructureResult", 0);
					call.Result("dtLatestServerSecurityCheck", new VaultDateTime(DateTime.Now));
					call.Result("nReturnTargetRevision", _revision);
					call.Result("rd", rd);
					return;
				}
				case "GetFolderEntries":
				{
					VaultFolderDelta folder = FindFolder(BuildTree(RepositoryFolder, "$"), call.Arg<long>("nID"));
					if (folder == null)
					{
						throw new Fault(1200, "FailInvalidPath " + call.Arg<long>("nID"));
					}
					// The entries only: sub-folders come without their own contents.
					if (folder.Folders != null)
					{
						foreach (VaultFolderDelta sub in folder.Folders)
						{
							sub.Files = null;
							sub.Folders = null;
						}
					}
					call.Result("GetFolderEntriesResult", 0);
					call.Result("vfdFolder", folder);
					return;
				}
				case "GetObjectVersionList":
				{
					string path = PathOfObject(call.Arg<long>("nObjID"));
					long start = call.Arg<long>("nStartVersion");
					List<VaultObjectVersionInfo> versions = new List<VaultObjectVersionInfo>();
					lock (_lock)
					{
						foreach (Revision r in Revisions(path))
						{
							if (start <= 0 || r.Version >= start)
							{
								VaultObjectVersionInfo v = new VaultObjectVersionInfo();
								v.Version = r.Version;
								v.TxID = r.TxID;
								v.UserLogin = r.User;
								v.Comment = r.Comment;
								versions.Add(v);
							}
						}
					}
					call.Result("GetObjectVersionListResult", 0);
					call.Result("versions", versions.ToArray());
					return;
				}
				case "BeginVersionHistoryQuery":
				{
					VaultHistoryQueryRequest q = call.Arg<VaultHistoryQueryRequest>("hqr") ?? new VaultHistoryQueryRequest();
					int limit = call.Arg<int>("nRowLimit");
					long start = call.Arg<long>("nStartVersion");
					List<VaultTxHistoryItem> rows = new List<VaultTxHistoryItem>();
					lock (_lock)
					{
						// One row per transaction that touched the queried path, newest first.
						for (int i = _history.Count - 1; i >= 0; i--)
						{
							VaultHistoryItem h = _history[i];
							bool under = q.TopName == null || q.TopName == "$" || h.ItemPath == q.TopName || h.ItemPath.StartsWith(q.TopName + "/");
							if (!under || h.TxID < start || (limit > 0 && rows.Count >= limit) || rows.Exists(r => r.TxID == h.TxID))
							{
								continue;
							}
							VaultTxHistoryItem t = new VaultTxHistoryItem();
							t.TxID = h.TxID;
							t.UserLogin = h.UserLogin;
							t.Comment = h.Comment;
							rows.Add(t);
						}
						string token = Guid.NewGuid().ToString("N");
						_queries[token] = rows.ToArray();
						call.Result("BeginVersionHistoryQueryResult", 0);
						call.Result("nRowsRetrieved", rows.Count);
						call.Result("strQryToken", token);
					}
					return;
				}
				case "GetVersionHistoryQueryItems":
				{
					VaultTxHistoryItem[] rows = (VaultTxHistoryItem[])QueryRows(call.Arg<string>("strQryToken"));
					call.Result("GetVersionHistoryQueryItemsResult", 0);
					call.Result("vthiItems", Page(rows, call.Arg<int>("nStart"), call.Arg<int>("nEnd")));
					return;
				}
				case "EndVersionHistoryQuery":
				case "EndLabelQuery":
					lock (_lock)
					{
						string token = call.Arg<string>("strQryToken") ?? string.Empty;
						_queries.Remove(token);
						_queries.Remove(token + "/main");
						_queries.Remove(token + "/recursive");
					}
					call.Result(op + "Result", 0);
					return;
				case "BeginLabelQuery":
					DoBeginLabelQuery(call);
					return;
				case "GetLabelQueryItems":
				{
					string token = call.Arg<string>("strQryToken") ?? string.Empty;
					int set = call.Arg<int>("nQueryResultSet");
					VaultLabelItemX[] rows = (VaultLabelItemX[])QueryRows(token + "/" + (set == 1 ? "main" : "recursive"));
					call.Result("GetLabelQueryItemsResult", 0);
					call.Result("vliItems", Page(rows, (int)call.Arg<long>("nBegin"), (int)call.Arg<long>("nEnd")));
					return;
				}
				case "Blame":
					DoBlame(call);
					return;
				case "FindInFilesByFolder":
					DoFindInFiles(call);
					return;
				case "SubscribeWatcher":
				{
					string path = call.Arg<string>("strPath");
					VaultWatcher w = new VaultWatcher();
					w.Path = path;
					w.WatcherType = call.Arg<VaultWatcherType>("watcherType");
					w.ObjID = ObjectId(path);
					lock (_lock)
					{
						_watchers.RemoveAll(x => x.Key == user && x.Value.ObjID == w.ObjID && x.Value.WatcherType == w.WatcherType);
						_watchers.Add(new KeyValuePair<string, VaultWatcher>(user, w));
					}
					Log("  watch " + path);
					call.Result("SubscribeWatcherResult", 0);
					return;
				}
				case "UnsubscribeWatcher":
				{
					long objId = call.Arg<long>("objID");
					VaultWatcherType type = call.Arg<VaultWatcherType>("watcherType");
					int removed;
					lock (_lock)
					{
						removed = _watchers.RemoveAll(x => x.Key == user && x.Value.ObjID == objId && x.Value.WatcherType == type);
					}
					Log("  unwatch " + objId);
					call.Result("UnsubscribeWatcherResult", removed > 0 ? 0 : 1200);
					return;
				}
				case "ListWatchers":
				{
					List<VaultWatcher> mine = new List<VaultWatcher>();
					lock (_lock)
					{
						foreach (KeyValuePair<string, VaultWatcher> x in _watchers)
						{
							if (x.Key == user)
							{
								mine.Add(x.Value);
							}
						}
					}
					call.Result("ListWatchersResult", 0);
					call.Result("watchers", mine.ToArray());
					return;
				}
				case "BeginDownloadFiles":
					DoBeginDownload(call);
					return;
				case "EndDownloadFiles":
					lock (_lock)
					{
						_downloads.Remove(call.Arg<string>("strDownloadID") ?? string.Empty);
					}
					call.Result("EndDownloadFilesResult", 0);
					return;
				case "CheckOutFiles":
					DoCheckOut(call, user);
					return;
				case "UndoCheckOut":
					DoUndoCheckOut(call, user, call.Service == "VaultAdminService");
					return;
				case "GetCheckOutListChanges":
					DoCheckOutList(call);
					return;
				case "ListUsers":
				{
					List<VaultUser> users = new List<VaultUser>();
					lock (_lock)
					{
						int id = 1;
						foreach (string login in _users.Keys)
						{
							VaultUser u = new VaultUser();
							u.UserID = id++;
							u.Login = login;
							u.Name = login;
							users.Add(u);
						}
					}
					call.Result("ListUsersResult", 0);
					call.Result("vUsers", users.ToArray());
					return;
				}
				case "AddUser":
				{
					VaultUser u = call.Arg<VaultUser>("vUser");
					lock (_lock)
					{
						if (u == null || string.IsNullOrEmpty(u.Login))
						{
							throw new Fault(1102, "FailInvalidUser");
						}
						if (_users.ContainsKey(u.Login))
						{
							// VaultConnection.AddUser reads 2207 as "the user already exists".
							Log("  user exists " + u.Login);
							call.Result("AddUserResult", 2207);
							call.Result("vUser", u);
							return;
						}
						_users[u.Login] = VaultUserCrypt.HashPassword(u.Login, u.Password);
						u.UserID = _users.Count;
						u.Password = string.Empty;
					}
					Log("  add user " + u.Login);
					call.Result("AddUserResult", 0);
					call.Result("vUser", u);
					return;
				}
				case "AddRepository":
					// This call is only logged, so no repository is created. GetRepositories and
					// GetRepositoryInfo still know id 1 alone, while the server adds the
					// repository.
					Log("  add repository " + call.Arg<string>("strRepName") + " security " + call.Arg<bool>("bSecEnabled"));
					call.Result("AddRepositoryResult", 0);
					return;
				case "ListGroups":
				{
					// This is one fixed group, id 1, named Everyone, that holds every login. No
					// groups are stored here, while the server keeps the groups that have been
					// defined.
					VaultGroup g = new VaultGroup();
					g.GroupID = 1;
					g.Name = "Everyone";
					lock (_lock)
					{
						g.Members = new List<string>(_users.Keys).ToArray();
					}
					call.Result("ListGroupsResult", 0);
					call.Result("vGroups", new VaultGroup[] { g });
					return;
				}
				case "AddRights":
				{
					VaultFolderRightsItem[] rights = call.Arg<VaultFolderRightsItem[]>("vRights") ?? new VaultFolderRightsItem[0];
					// Rights are only logged here, never stored or checked, so every logged-in
					// user may call every operation; the server grants access by these rights.
					foreach (VaultFolderRightsItem r in rights)
					{
						Log("  add rights " + r.Path + " user " + r.UserID + " group " + r.GroupID + " rights " + r.FolderRights);
					}
					call.Result("AddRightsResult", 0);
					return;
				}
				case "ListServerOptions":
				{
					// Only the working directory is filled, with the folder this instance serves.
					// Every other option keeps the default of a new VaultServerOptions rather than
					// a setting the server holds.
					VaultServerOptions o = new VaultServerOptions();
					o.WorkingDirectory = _folder;
					call.Result("ListServerOptionsResult", 0);
					call.Result("vOptions", o);
					return;
				}
				case "BeginHistoryQuery":
				{
					VaultHistoryQueryRequest q = call.Arg<VaultHistoryQueryRequest>("reqHQ") ?? new VaultHistoryQueryRequest();
					int limit = call.Arg<int>("nRowLimit");
					List<VaultHistoryItem> rows = new List<VaultHistoryItem>();
					lock (_lock)
					{
						for (int i = _history.Count - 1; i >= 0; i--)
						{
							VaultHistoryItem h = _history[i];
							if ((q.TopName == "$" || h.ItemPath == q.TopName || h.ItemPath.StartsWith(q.TopName + "/")) && (limit <= 0 || rows.Count < limit))
							{
								rows.Add(h);
							}
						}
						string token = Guid.NewGuid().ToString("N");
						_historyQueries[token] = rows;
						call.Result("BeginHistoryQueryResult", 0);
						call.Result("nRowsRetrieved", rows.Count);
						call.Result("strQryToken", token);
					}
					return;
				}
				case "GetHistoryQueryItems":
				{
					string token = call.Arg<string>("strQryToken") ?? string.Empty;
					int start = call.Arg<int>("nStart");
					int end = call.Arg<int>("nEnd");
					List<VaultHistoryItem> rows;
					lock (_lock)
					{
						if (!_historyQueries.TryGetValue(token, out rows))
						{
							throw new Fault(1220, "FailInvalidQueryToken");
						}
					}
					List<VaultHistoryItem> page = new List<VaultHistoryItem>();
					for (int i = Math.Max(0, start); i <= end && i < rows.Count; i++)
					{
						page.Add(rows[i]);
					}
					call.Result("GetHistoryQueryItemsResult", 0);
					call.Result("vhiItems", page.ToArray());
					return;
				}
				case "EndHistoryQuery":
					lock (_lock)
					{
						_historyQueries.Remove(call.Arg<string>("strQryToken") ?? string.Empty);
					}
					call.Result("EndHistoryQueryResult", 0);
					return;
				case "AddLabel":
				{
					VaultLabelItem label = call.Arg<VaultLabelItem>("vLabel");
					lock (_lock)
					{
						foreach (VaultLabelItem existing in _labels)
						{
							if (existing.Label == label.Label && existing.ItemPath == label.ItemPath)
							{
								throw new Fault(1230, "FailLabelExists");
							}
						}
						_labels.Add(label);
						label.SetLabelResult(_labels.Count);
					}
					Log("  label " + label.ItemPath + " " + label.Label);
					call.Result("AddLabelResult", 0);
					call.Result("vLabel", label);
					return;
				}
				case "CloakObject":
				case "CloakObjects":
				case "UnCloakObject":
				case "UnCloakObjects":
				{
					string[] paths = op.EndsWith("s") ? call.Arg<string[]>("ItemPaths") ?? new string[0] : new string[] { call.Arg<string>("ItemPath") };
					bool cloak = op.StartsWith("Cloak");
					lock (_lock)
					{
						foreach (string path in paths)
						{
							KeyValuePair<string, string> entry = new KeyValuePair<string, string>(path, user);
							_cloaked.Remove(entry);
							if (cloak)
							{
								_cloaked.Add(entry);
							}
							Log((cloak ? "  cloak " : "  uncloak ") + path);
						}
					}
					call.Result(op + "Result", 0);
					return;
				}
				case "ListCloakedObjects":
				{
					// The caller's own cloaks: path and object id.
					List<string[]> pairs = new List<string[]>();
					lock (_lock)
					{
						foreach (KeyValuePair<string, string> c in _cloaked)
						{
							if (c.Value == user)
							{
								pairs.Add(new string[] { c.Key, ObjectId(c.Key).ToString() });
							}
						}
					}
					call.Result("ListCloakedObjectsResult", 0);
					call.Result("CloakedObjectsArray", pairs.ToArray());
					return;
				}
				case "ListCloakedFoldersFiles":
				{
					// Every user's cloaks, folders and files apart: path and the login that cloaked it.
					List<string[]> folders = new List<string[]>();
					List<string[]> files = new List<string[]>();
					lock (_lock)
					{
						foreach (KeyValuePair<string, string> c in _cloaked)
						{
							string rel = c.Key.TrimStart('$', '/').Replace('/', Path.DirectorySeparatorChar);
							(Directory.Exists(Path.Combine(RepositoryFolder, rel)) ? folders : files).Add(new string[] { c.Key, c.Value });
						}
					}
					call.Result("ListCloakedFoldersFilesResult", 0);
					call.Result("CloakedFoldersArray", folders.ToArray());
					call.Result("CloakedFilesArray", files.ToArray());
					return;
				}
				case "BeginSaveShelveSet":
				{
					ShelvesetDetails ss = call.Arg<ShelvesetDetails>("ss") ?? new ShelvesetDetails();
					Transaction tx = new Transaction();
					tx.User = user;
					tx.Comment = ss.Name;
					tx.Begin = DateTime.Now;
					tx.Items = new VaultRequestItem[ss.ItemPaths.Length];
					for (int i = 0; i < ss.ItemPaths.Length; i++)
					{
						DiskPath(ss.ItemPaths[i]);
						tx.Items[i] = new VaultRequestItem(ss.ItemPaths[i], VaultRequestItem.CheckIn);
						tx.Items[i].Response = new VaultResponseItem();
						tx.Items[i].Response.FileToken = i.ToString();
					}
					string id = Guid.NewGuid().ToString("N");
					lock (_lock)
					{
						_transactions[id] = tx;
					}
					Log("  begin shelve " + ss.Name + " " + ss.ItemPaths.Length + " item(s)");
					call.Result("BeginSaveShelveSetResult", 0);
					call.Result("strShelveID", id);
					return;
				}
				case "EndSaveShelveSet":
				{
					string id = call.Arg<string>("strShelveID") ?? string.Empty;
					Transaction tx;
					lock (_lock)
					{
						if (!_transactions.TryGetValue(id, out tx))
						{
							throw new Fault(1210, "FailInvalidTransaction");
						}
						_transactions.Remove(id);
						_shelvesets.Add(tx);
						foreach (VaultRequestItem item in tx.Items)
						{
							byte[] data;
							Log("  shelved " + item.ItemPath + " " + (tx.Uploads.TryGetValue(item.Response.FileToken, out data) ? data.Length + " bytes" : "no file"));
						}
					}
					call.Result("EndSaveShelveSetResult", 0);
					call.Result("ssid", (long)_shelvesets.Count);
					return;
				}
				case "GetLoggedInUserID":
					// This answers 1 for every session, whichever user is logged in, while the
					// server answers the caller's own user id.
					call.Result("GetLoggedInUserIDResult", 1);
					return;
				case "ListStatusValues":
				{
					List<MantisStatus> statuses = new List<MantisStatus>();
					for (int i = 0; i < _statusNames.Length; i++)
					{
						MantisStatus st = new MantisStatus();
						st.ID = i + 1;
						st.Name = _statusNames[i];
						statuses.Add(st);
					}
					call.Result("ListStatusValuesResult", 0);
					call.Result("mStatus", statuses.ToArray());
					return;
				}
				case "AddItem2":
				{
					MantisItem item = call.Arg<MantisItem>("item");
					lock (_lock)
					{
						item.ID = _workItems.Count + 1;
						if (item.StatusID == 0)
						{
							item.StatusID = 1;
						}
						_workItems.Add(item);
					}
					Log("  add item " + item.ID + " " + item.Title);
					call.Result("AddItem2Result", 0);
					call.Result("item", item);
					return;
				}
				case "QueryItems":
				{
					MantisItemQueryFilter qf = call.Arg<MantisItemQueryFilter>("qf") ?? new MantisItemQueryFilter();
					List<MantisItemExpanded> found = new List<MantisItemExpanded>();
					lock (_lock)
					{
						foreach (MantisItem item in _workItems)
						{
							if (string.IsNullOrEmpty(qf.TitleContains) || item.Title.IndexOf(qf.TitleContains, StringComparison.OrdinalIgnoreCase) >= 0)
							{
								MantisItemExpanded e = new MantisItemExpanded();
								e.ID = item.ID;
								e.Title = item.Title;
								e.Status = _statusNames[Math.Max(0, Math.Min(_statusNames.Length, item.StatusID) - 1)];
								found.Add(e);
							}
						}
					}
					call.Result("QueryItemsResult", 0);
					call.Result("items", found.ToArray());
					call.Result("clouds", new CloudColl());
					return;
				}
				case "AddItemComment":
				{
					MantisItem item = call.Arg<MantisItem>("item");
					MantisItemComment comment = call.Arg<MantisItemComment>("comment");
					lock (_lock)
					{
						AddComment(WorkItem(item != null ? item.ID : 0), comment);
					}
					call.Result("AddItemCommentResult", 0);
					return;
				}
				case "BatchModifyItemProperties":
				{
					List<MantisBatchModifyItemProperties> list = call.Arg<List<MantisBatchModifyItemProperties>>("listItems") ?? new List<MantisBatchModifyItemProperties>();
					MantisItemComment mic = call.Arg<MantisItemComment>("mic");
					lock (_lock)
					{
						foreach (MantisBatchModifyItemProperties b in list)
						{
							MantisItem item = _workItems.Find(x => x.ID == b.ItemID);
							if (item == null || b.StatusID < 1 || b.StatusID > _statusNames.Length)
							{
								b.Result = 1400;
								continue;
							}
							item.StatusID = b.StatusID;
							b.Result = 0;
							Log("  modify item " + item.ID + " status " + _statusNames[b.StatusID - 1]);
							AddComment(item, mic);
						}
					}
					call.Result("BatchModifyItemPropertiesResult", 0);
					call.Result("listItems", list);
					return;
				}
				case "ListTimeUnits":
					call.Result("ListTimeUnitsResult", 0);
					call.Result("vals", TimeUnits());
					return;
				case "ListTimeLogTypes":
					call.Result("ListTimeLogTypesResult", 0);
					call.Result("vals", TimeLogTypes());
					return;
				case "ListTimeUnitsAndTimeLogTypes":
					call.Result("ListTimeUnitsAndTimeLogTypesResult", 0);
					call.Result("arTimeUnits", TimeUnits());
					call.Result("arTimeLogTypes", TimeLogTypes());
					return;
				case "BeginTx":
					DoBeginTx(call, user);
					return;
				case "EndTx":
					DoEndTx(call, user);
					return;
				default:
					throw new Fault(1001, "FailNotImplemented " + op);
			}
		}

		private VaultRepositoryInfo RepositoryInfo()
		{
			VaultRepositoryInfo info = new VaultRepositoryInfo();
			info.RepID = 1;
			info.RepName = "Default";
			info.CurrentRevision = _revision;
			return info;
		}

		private void DoLogin(Call call)
		{
			string login = call.Arg<string>("username");
			string enc = call.Arg<string>("strEncryptedPassword");
			string rmKey = call.Arg<string>("strRMKey");
			string password;
			try
			{
				byte[] keyAndIV = _rsa.Decrypt(Convert.FromBase64String(rmKey), false);
				using (RijndaelManaged aes = new RijndaelManaged())
				{
					aes.KeySize = 256;
					byte[] key = new byte[32];
					byte[] iv = new byte[keyAndIV.Length - 32];
					Buffer.BlockCopy(keyAndIV, 0, key, 0, 32);
					Buffer.BlockCopy(keyAndIV, 32, iv, 0, iv.Length);
					using (ICryptoTransform dec = aes.CreateDecryptor(key, iv))
					{
						byte[] cipher = Convert.FromBase64String(enc);
						password = Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
					}
				}
			}
			catch (CryptographicException)
			{
				Log(call.Service + ".Login " + login + " refused (bad encryption)");
				throw new Fault(1101, "FailInvalidPassword");
			}
			string expected;
			if (login == null || !_users.TryGetValue(login, out expected) || expected != VaultUserCrypt.HashPassword(login, password))
			{
				Log(call.Service + ".Login " + login + " refused");
				throw new Fault(1101, "FailInvalidPassword");
			}
			string token = Guid.NewGuid().ToString("N");
			string sessionId = Guid.NewGuid().ToString("N");
			lock (_lock)
			{
				_sessions[token] = login;
				_cookieTokens[sessionId] = token;
			}
			Log(call.Service + ".Login " + login);
			call.Context.Response.Cookies.Add(new Cookie("ASP.NET_SessionId", sessionId, "/"));
			call.Result("LoginResult", 0);
			call.Result("strAuthToken", token);
		}

		private void DoChangePassword(Call call, string user)
		{
			string oldHash = call.Arg<string>("strOldPass");
			string newHash = call.Arg<string>("strNewPass");
			string current;
			lock (_lock)
			{
				_users.TryGetValue(user, out current);
			}
			if (oldHash != current)
			{
				throw new Fault(1101, "FailInvalidPassword");
			}
			lock (_lock)
			{
				_users[user] = newHash;
			}
			call.Result("ChangePasswordResult", 0);
		}

		#endregion

		#region Repository

		private VaultFolderDelta BuildTree(string diskFolder, string name)
		{
			VaultFolderDelta folder = new VaultFolderDelta();
			folder.Name = name;
			// Ids come from the hash of the name alone, so same-named folders or files in
			// different places share one id, and FindFolder and PathOfObject take the first one
			// found; the server gives each object its own id.
			folder.ID = Math.Abs(name.GetHashCode());
			// Every folder and file carries the current repository revision as its version, not
			// the revision of its own last change, as the server would report.
			folder.Version = _revision;
			List<VaultFileDelta> files = new List<VaultFileDelta>();
			// Entries in name order, whatever order the disk lists them in.
			string[] diskFiles = Directory.GetFiles(diskFolder);
			Array.Sort(diskFiles, StringComparer.Ordinal);
			foreach (string f in diskFiles)
			{
				byte[] data = File.ReadAllBytes(f);
				VaultFileDelta file = new VaultFileDelta();
				file.Name = Path.GetFileName(f);
				file.ID = Math.Abs(file.Name.GetHashCode());
				file.Version = _revision;
				file.FileLength = data.Length;
				file.FileCRC = new FileCRC32().GetCRC(data);
				file.ModifiedDate = new VaultDateTime(File.GetLastWriteTime(f));
				files.Add(file);
			}
			List<VaultFolderDelta> folders = new List<VaultFolderDelta>();
			string[] diskFolders = Directory.GetDirectories(diskFolder);
			Array.Sort(diskFolders, StringComparer.Ordinal);
			foreach (string d in diskFolders)
			{
				folders.Add(BuildTree(d, Path.GetFileName(d)));
			}
			folder.Files = files.Count > 0 ? files.ToArray() : null;
			folder.Folders = folders.Count > 0 ? folders.ToArray() : null;
			return folder;
		}

		private string DiskPath(string repositoryPath)
		{
			if (repositoryPath == null || !repositoryPath.StartsWith("$/"))
			{
				throw new Fault(1200, "FailInvalidPath " + repositoryPath);
			}
			string rel = repositoryPath.Substring(2).Replace('/', Path.DirectorySeparatorChar);
			string full = Path.GetFullPath(Path.Combine(RepositoryFolder, rel));
			if (!full.StartsWith(Path.GetFullPath(RepositoryFolder)) || !File.Exists(full))
			{
				throw new Fault(1200, "FailInvalidPath " + repositoryPath);
			}
			return full;
		}

		private void DoBeginDownload(Call call)
		{
			VaultRequestGetFile[] requests = call.Arg<VaultRequestGetFile[]>("requests") ?? new VaultRequestGetFile[0];
			string id = Guid.NewGuid().ToString("N");
			List<byte[]> files = new List<byte[]>();
			lock (_lock)
			{
				foreach (VaultRequestGetFile r in requests)
				{
					// Version 0 is the file as it is now; another, that version as it was checked in.
					byte[] data = File.ReadAllBytes(DiskPath(r.ItemPath));
					if (r.Version > 0)
					{
						Revision rev = Revisions(r.ItemPath).Find(v => v.Version == r.Version);
						if (rev == null)
						{
							throw new Fault(1200, "FailInvalidVersion " + r.ItemPath + " " + r.Version);
						}
						data = rev.Data;
					}
					files.Add(data);
					VaultResponseGetFile resp = new VaultResponseGetFile();
					resp.FileToken = (files.Count - 1).ToString();
					resp.FileLength = data.Length;
					r.Response = resp;
					Log("  get " + r.ItemPath + (r.Version > 0 ? " version " + r.Version : string.Empty));
				}
				_downloads[id] = files;
			}
			call.Result("BeginDownloadFilesResult", 0);
			call.Result("requests", requests);
			call.Result("strDownloadID", id);
		}

		/// <summary>
		/// With a FileToken: that file's bytes. Without: every file of the download, each as one
		/// part (part 1 of 1) after a header of part number, number of parts, data size (little
		/// endian int32, int32, int64) and the file token (length-prefixed UTF-8).
		/// </summary>
		private void HandleDownload(HttpListenerContext ctx)
		{
			Cookie auth = ctx.Request.Cookies["_authHdr"];
			lock (_lock)
			{
				if (auth == null || !_sessions.ContainsKey(auth.Value))
				{
					Log("Download refused");
					WriteBytes(ctx, 401, "text/plain", Encoding.UTF8.GetBytes("not logged in"));
					return;
				}
			}
			string id = ctx.Request.QueryString["DownloadToken"];
			string fileToken = ctx.Request.QueryString["FileToken"];
			List<byte[]> files;
			lock (_lock)
			{
				if (id == null || !_downloads.TryGetValue(id, out files))
				{
					WriteBytes(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("unknown download"));
					return;
				}
			}
			Log("Download " + (fileToken ?? "stream"));
			if (fileToken != null)
			{
				WriteBytes(ctx, 200, "application/octet-stream", files[int.Parse(fileToken)]);
				return;
			}
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms, Encoding.UTF8);
			for (int i = 0; i < files.Count; i++)
			{
				byte[] data = files[i];
				bw.Write(1);
				bw.Write(1);
				bw.Write((long)data.Length);
				bw.Write(i.ToString());
				bw.Write(data);
			}
			bw.Flush();
			WriteBytes(ctx, 200, "application/octet-stream", ms.ToArray());
		}

		#endregion

		#region Objects, versions and queries

		private static long ObjectId(string repositoryPath)
		{
			string name = repositoryPath.Substring(repositoryPath.LastIndexOf('/') + 1);
			return Math.Abs(name.GetHashCode());
		}

		private static VaultFolderDelta FindFolder(VaultFolderDelta folder, long id)
		{
			if (folder.ID == id)
			{
				return folder;
			}
			if (folder.Folders != null)
			{
				foreach (VaultFolderDelta sub in folder.Folders)
				{
					VaultFolderDelta found = FindFolder(sub, id);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		private string RepositoryPath(string diskPath)
		{
			string rel = diskPath.Substring(Path.GetFullPath(RepositoryFolder).Length).Replace(Path.DirectorySeparatorChar, '/').TrimStart('/');
			return rel.Length == 0 ? "$" : "$/" + rel;
		}

		/// <summary>
		/// The repository path of the file with the given object id.
		/// </summary>
		private string PathOfObject(long id)
		{
			foreach (string f in Directory.GetFiles(RepositoryFolder, "*", SearchOption.AllDirectories))
			{
				if (Math.Abs(Path.GetFileName(f).GetHashCode()) == id)
				{
					return RepositoryPath(Path.GetFullPath(f));
				}
			}
			throw new Fault(1200, "FailInvalidObject " + id);
		}

		private string DiskFolder(string repositoryPath)
		{
			if (repositoryPath == "$")
			{
				return Path.GetFullPath(RepositoryFolder);
			}
			if (repositoryPath == null || !repositoryPath.StartsWith("$/"))
			{
				throw new Fault(1200, "FailInvalidPath " + repositoryPath);
			}
			string full = Path.GetFullPath(Path.Combine(RepositoryFolder, repositoryPath.Substring(2).Replace('/', Path.DirectorySeparatorChar)));
			if (!full.StartsWith(Path.GetFullPath(RepositoryFolder)) || !Directory.Exists(full))
			{
				throw new Fault(1200, "FailInvalidPath " + repositoryPath);
			}
			return full;
		}

		/// <summary>
		/// The versions of a file (call under _lock); the first is the file as it is in the folder.
		/// </summary>
		private List<Revision> Revisions(string repositoryPath)
		{
			List<Revision> list;
			if (!_revisions.TryGetValue(repositoryPath, out list))
			{
				Revision first = new Revision();
				first.Version = 1;
				first.TxID = 1;
				first.Data = File.ReadAllBytes(DiskPath(repositoryPath));
				list = new List<Revision>();
				list.Add(first);
				_revisions[repositoryPath] = list;
			}
			return list;
		}

		private object[] QueryRows(string token)
		{
			lock (_lock)
			{
				object[] rows;
				if (token == null || !_queries.TryGetValue(token, out rows))
				{
					throw new Fault(1220, "FailInvalidQueryToken");
				}
				return rows;
			}
		}

		private static T[] Page<T>(T[] rows, int start, int end)
		{
			List<T> page = new List<T>();
			for (int i = Math.Max(0, start); i <= end && i < rows.Length; i++)
			{
				page.Add(rows[i]);
			}
			return page.ToArray();
		}

		/// <summary>
		/// Labels on the item itself (and, when inherited, on the folders above it) form the main
		/// set; labels below it, when recursive, the recursive set. Item type flags: 2 files, 1
		/// folders.
		/// </summary>
		private void DoBeginLabelQuery(Call call)
		{
			string path = call.Arg<string>("strItemPath") ?? "$";
			bool recursive = call.Arg<bool>("bGetRecursive");
			bool inherited = call.Arg<bool>("bGetInherited");
			int flags = call.Arg<ushort>("nObjTypeFlags");
			long limit = call.Arg<long>("nRowLimit");
			List<VaultLabelItemX> main = new List<VaultLabelItemX>();
			List<VaultLabelItemX> below = new List<VaultLabelItemX>();
			lock (_lock)
			{
				foreach (VaultLabelItem l in _labels)
				{
					bool isFile = File.Exists(Path.Combine(RepositoryFolder, l.ItemPath.TrimStart('$', '/').Replace('/', Path.DirectorySeparatorChar))) && l.ItemPath != "$";
					if ((flags & (isFile ? 2 : 1)) == 0)
					{
						continue;
					}
					VaultLabelItemX x = new VaultLabelItemX();
					x.LabelID = l.LabelResult.LabelID;
					x.Label = l.Label;
					x.ItemPath = l.ItemPath;
					if (l.ItemPath == path || (inherited && (l.ItemPath == "$" || path.StartsWith(l.ItemPath + "/"))))
					{
						if (limit <= 0 || main.Count < limit)
						{
							main.Add(x);
						}
					}
					else if (recursive && (path == "$" || l.ItemPath.StartsWith(path + "/")))
					{
						if (limit <= 0 || below.Count < limit)
						{
							below.Add(x);
						}
					}
				}
				string token = Guid.NewGuid().ToString("N");
				_queries[token + "/main"] = main.ToArray();
				_queries[token + "/recursive"] = below.ToArray();
				call.Result("BeginLabelQueryResult", 0);
				call.Result("nRowsRetrieved", (long)main.Count);
				call.Result("nRowsRetrievedRecursive", (long)below.Count);
				call.Result("strQryToken", token);
			}
		}

		private static string[] Lines(byte[] data)
		{
			string text = Encoding.UTF8.GetString(data).Replace("\r\n", "\n");
			if (text.EndsWith("\n"))
			{
				text = text.Substring(0, text.Length - 1);
			}
			return text.Length == 0 ? new string[0] : text.Split('\n');
		}

		/// <summary>
		/// Each line of the end version goes to the oldest version in the range from which on it
		/// stood unchanged at the same line.
		/// </summary>
		private void DoBlame(Call call)
		{
			string path = call.Arg<string>("path");
			long startVersion = call.Arg<long>("startVersion");
			long endVersion = call.Arg<long>("endVersion");
			List<VaultBlameNode> nodes = new List<VaultBlameNode>();
			lock (_lock)
			{
				List<Revision> all = Revisions(path);
				List<Revision> range = all.FindAll(r => r.Version >= Math.Max(1, startVersion) && (endVersion <= 0 || r.Version <= endVersion));
				if (range.Count == 0)
				{
					throw new Fault(1200, "FailInvalidVersion " + startVersion + "-" + endVersion);
				}
				List<string[]> texts = range.ConvertAll(r => Lines(r.Data));
				string[] last = texts[texts.Count - 1];
				for (int i = 0; i < last.Length; i++)
				{
					int k = texts.Count - 1;
					// Lines are matched only by position, so one line inserted near the top moves
					// every later line to the version that inserted it. A blame by diff, as
					// version control servers give, keeps those lines with their older versions.
					while (k > 0 && texts[k - 1].Length > i && texts[k - 1][i] == last[i])
					{
						k--;
					}
					VaultBlameNode n = new VaultBlameNode();
					n.LineNumber = i + 1;
					n.Version = range[k].Version;
					n.UserLogin = range[k].User;
					n.Line = last[i];
					nodes.Add(n);
				}
			}
			call.Result("BlameResult", 0);
			call.Result("blames", nodes.ToArray());
		}

		private void DoFindInFiles(Call call)
		{
			FindInFilesByFolderQuery q = call.Arg<FindInFilesByFolderQuery>("q") ?? new FindInFilesByFolderQuery();
			string folder = DiskFolder(q.FolderPath ?? "$");
			StringComparison cmp = q.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			List<FindInFilesData> found = new List<FindInFilesData>();
			string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string f in files)
			{
				string[] lines = Lines(File.ReadAllBytes(f));
				for (int i = 0; i < lines.Length; i++)
				{
					if (!string.IsNullOrEmpty(q.SearchText) && lines[i].IndexOf(q.SearchText, cmp) >= 0)
					{
						FindInFilesData d = new FindInFilesData();
						d.ItemPath = RepositoryPath(Path.GetFullPath(f));
						d.LineNumber = i + 1;
						d.Line = lines[i];
						found.Add(d);
					}
				}
			}
			Log("  find \"" + q.SearchText + "\" in " + q.FolderPath + ": " + found.Count);
			call.Result("FindInFilesByFolderResult", 0);
			call.Result("arFifData", found.ToArray());
		}

		#endregion

		#region Compressed delta

		/// <summary>
		/// The tree written as the client reads a downloaded delta, VCDIFF-encoded, kept in a file of
		/// the folder and streamed by a download named by the returned root.
		/// </summary>
		private VaultFolderDelta CompressedDelta(VaultFolderDelta root)
		{
			MemoryStream raw = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(raw, Encoding.UTF8);
			WriteFolder(bw, root);
			bw.Flush();
			byte[] delta = EncodeVCDiff(raw.ToArray());
			string id = Guid.NewGuid().ToString("N");
			string dir = Path.Combine(_folder, "deltas");
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, id + ".vcdiff");
			File.WriteAllBytes(file, delta);
			lock (_lock)
			{
				_downloads[id] = new List<byte[]> { delta };
			}
			Log("  compressed delta " + raw.Length + " -> " + delta.Length + " bytes");
			VaultFolderDelta named = new VaultFolderDelta();
			named.Name = id;
			return named;
		}

		private static void WriteObject(BinaryWriter bw, VaultFSObjectDelta o)
		{
			bw.Write(o.ID);
			bw.Write(o.Version);
			bw.Write(o.ObjVerID);
			bw.Write(o.Name ?? string.Empty);
			bw.Write(o.Name2 ?? string.Empty);
			bw.Write(o.Change);
			bw.Write(o.ModifiedDate.ToUniversalDateTime().Ticks);
			bw.Write(o.TxDate.ToUniversalDateTime().Ticks);
			bw.Write(o.RefCount);
			bw.Write(o.PinFromObjVerID);
			bw.Write(o.Snapshot);
			bw.Write(o.Branched);
			bw.Write(o.Virtual);
		}

		private static void WriteFolder(BinaryWriter bw, VaultFolderDelta folder)
		{
			WriteObject(bw, folder);
			VaultFileDelta[] files = folder.Files ?? new VaultFileDelta[0];
			bw.Write(files.Length);
			foreach (VaultFileDelta f in files)
			{
				WriteObject(bw, f);
				bw.Write(f.Mergeable);
				bw.Write(f.EOL);
				bw.Write(f.FileLength);
				bw.Write(f.FileCRC);
			}
			VaultFolderDelta[] folders = folder.Folders ?? new VaultFolderDelta[0];
			bw.Write(folders.Length);
			foreach (VaultFolderDelta sub in folders)
			{
				WriteFolder(bw, sub);
			}
		}

		private static void WriteVarint(Stream s, long value)
		{
			List<byte> bytes = new List<byte>();
			bytes.Add((byte)(value & 0x7F));
			value >>= 7;
			while (value > 0)
			{
				bytes.Insert(0, (byte)(0x80 | (value & 0x7F)));
				value >>= 7;
			}
			s.Write(bytes.ToArray(), 0, bytes.Count);
		}

		/// <summary>
		/// RFC 3284 delta without source: one window holding one ADD of the whole target.
		/// </summary>
		private static byte[] EncodeVCDiff(byte[] target)
		{
			MemoryStream inst = new MemoryStream();
			inst.WriteByte(0x01);               // ADD, size follows
			WriteVarint(inst, target.Length);
			MemoryStream body = new MemoryStream();
			WriteVarint(body, target.Length);   // target window length
			body.WriteByte(0x00);               // no compressed sections
			WriteVarint(body, target.Length);   // data length
			WriteVarint(body, inst.Length);     // instructions length
			WriteVarint(body, 0);               // addresses length
			body.Write(target, 0, target.Length);
			inst.WriteTo(body);
			MemoryStream ms = new MemoryStream();
			ms.Write(new byte[] { 0xD6, 0xC3, 0xC4, 0x00, 0x00 }, 0, 5);
			ms.WriteByte(0x00);                 // window without source segment
			WriteVarint(ms, body.Length);
			body.WriteTo(ms);
			return ms.ToArray();
		}

		#endregion

		#region Work item comments and time lists

		private MantisItem WorkItem(int id)
		{
			MantisItem item = _workItems.Find(x => x.ID == id);
			if (item == null)
			{
				throw new Fault(1400, "FailInvalidItem " + id);
			}
			return item;
		}

		private void AddComment(MantisItem item, MantisItemComment comment)
		{
			if (comment == null || string.IsNullOrEmpty(comment.Comment))
			{
				return;
			}
			List<string> list;
			if (!_comments.TryGetValue(item.ID, out list))
			{
				_comments[item.ID] = list = new List<string>();
			}
			list.Add(comment.Comment);
			Log("  comment " + item.ID + ": " + comment.Comment);
		}

		/// <summary>
		/// The names of a list file of the folder, one a line; ids count from 1.
		/// </summary>
		private List<string> ListFile(string name)
		{
			string path = Path.Combine(_folder, name);
			List<string> names = new List<string>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					if (line.Trim().Length > 0)
					{
						names.Add(line.Trim());
					}
				}
			}
			return names;
		}

		private MantisTimeUnit[] TimeUnits()
		{
			List<string> names = ListFile("timeunits.txt");
			MantisTimeUnit[] units = new MantisTimeUnit[names.Count];
			for (int i = 0; i < units.Length; i++)
			{
				units[i] = new MantisTimeUnit();
				units[i].ID = i + 1;
				units[i].Name = names[i];
			}
			return units;
		}

		private MantisTimeLogType[] TimeLogTypes()
		{
			List<string> names = ListFile("timelogtypes.txt");
			MantisTimeLogType[] types = new MantisTimeLogType[names.Count];
			for (int i = 0; i < types.Length; i++)
			{
				types[i] = new MantisTimeLogType();
				types[i].ID = i + 1;
				types[i].Name = names[i];
			}
			return types;
		}

		#endregion

		#region Check-outs and transactions

		private void DoCheckOut(Call call, string user)
		{
			VaultRequestCheckOut[] requests = call.Arg<VaultRequestCheckOut[]>("vrcoCheckouts") ?? new VaultRequestCheckOut[0];
			lock (_lock)
			{
				foreach (VaultRequestCheckOut r in requests)
				{
					DiskPath(r.ItemPath);
					r.Response = new VaultResponseItem();
					VaultCheckOutItem existing;
					if (_checkOuts.TryGetValue(r.ItemPath, out existing) && !string.Equals(existing.UserLogin, user, StringComparison.OrdinalIgnoreCase))
					{
						r.Response.Status = 1201;
						Log("  checked out already " + r.ItemPath + " by " + existing.UserLogin);
						continue;
					}
					VaultCheckOutItem item = new VaultCheckOutItem();
					item.ItemPath = r.ItemPath;
					item.UserLogin = user;
					item.Comment = r.Comment;
					item.LockDate = new VaultDateTime(DateTime.Now);
					_checkOuts[r.ItemPath] = item;
					_checkOutRevision++;
					Log("  check out " + r.ItemPath);
				}
			}
			call.Result("CheckOutFilesResult", 0);
			call.Result("vrcoCheckouts", requests);
		}

		private void DoUndoCheckOut(Call call, string user, bool admin)
		{
			VaultRequestUndoCheckOut[] requests = call.Arg<VaultRequestUndoCheckOut[]>("requests") ?? new VaultRequestUndoCheckOut[0];
			lock (_lock)
			{
				foreach (VaultRequestUndoCheckOut r in requests)
				{
					r.Response = new VaultResponseItem();
					VaultCheckOutItem existing;
					if (!_checkOuts.TryGetValue(r.ItemPath, out existing) || (!admin && !string.Equals(existing.UserLogin, user, StringComparison.OrdinalIgnoreCase)))
					{
						r.Response.Status = 1202;
						continue;
					}
					Release(r.ItemPath);
					Log("  undo check out " + r.ItemPath);
				}
			}
			call.Result("UndoCheckOutResult", 0);
			call.Result("requests", requests);
		}

		private void Release(string itemPath)
		{
			_checkOuts.Remove(itemPath);
			_checkOutRevision++;
			_releases.Add(new KeyValuePair<long, string>(_checkOutRevision, itemPath));
		}

		private void DoCheckOutList(Call call)
		{
			long since = call.Arg<long>("nCheckoutListRevision");
			List<VaultCheckOutRelease> released = new List<VaultCheckOutRelease>();
			VaultCheckOutItem[] items;
			long revision;
			lock (_lock)
			{
				foreach (KeyValuePair<long, string> r in _releases)
				{
					if (r.Key > since)
					{
						VaultCheckOutRelease rel = new VaultCheckOutRelease();
						rel.ItemPath = r.Value;
						released.Add(rel);
					}
				}
				items = new List<VaultCheckOutItem>(_checkOuts.Values).ToArray();
				revision = _checkOutRevision;
			}
			call.Result("GetCheckOutListChangesResult", 0);
			call.Result("nCheckoutListRevision", revision);
			call.Result("dtLastLockDate", new VaultDateTime(DateTime.Now));
			call.Result("bRefreshList", true);
			call.Result("coList", items);
			call.Result("coRelList", released.ToArray());
		}

		private void DoBeginTx(Call call, string user)
		{
			Transaction tx = new Transaction();
			tx.User = user;
			tx.Comment = call.Arg<string>("strComment");
			tx.Begin = DateTime.Now;
			tx.Items = call.Arg<VaultRequestItem[]>("requests") ?? new VaultRequestItem[0];
			for (int i = 0; i < tx.Items.Length; i++)
			{
				DiskPath(tx.Items[i].ItemPath);
				tx.Items[i].Response = new VaultResponseItem();
				tx.Items[i].Response.FileToken = i.ToString();
			}
			string id = Guid.NewGuid().ToString("N");
			lock (_lock)
			{
				_transactions[id] = tx;
			}
			Log("  begin tx " + tx.Items.Length + " item(s): " + tx.Comment);
			call.Result("BeginTxResult", 0);
			call.Result("requests", tx.Items);
			call.Result("strTxID", id);
		}

		private void DoEndTx(Call call, string user)
		{
			string id = call.Arg<string>("strTxID") ?? string.Empty;
			Transaction tx;
			lock (_lock)
			{
				if (!_transactions.TryGetValue(id, out tx))
				{
					throw new Fault(1210, "FailInvalidTransaction");
				}
				_transactions.Remove(id);
				// The transaction commits whole or not at all: an item never uploaded fails it.
				bool complete = Array.TrueForAll(tx.Items, i => tx.Uploads.ContainsKey(i.Response.FileToken));
				List<VaultResponseItem> responses = new List<VaultResponseItem>();
				foreach (VaultRequestItem item in tx.Items)
				{
					byte[] data;
					VaultResponseItem resp = new VaultResponseItem();
					if (!tx.Uploads.TryGetValue(item.Response.FileToken, out data))
					{
						resp.Status = 1211;
					}
					else if (complete)
					{
						List<Revision> revisions = Revisions(item.ItemPath);
						Revision rev = new Revision();
						rev.Version = revisions[revisions.Count - 1].Version + 1;
						rev.TxID = _revision + 1;
						rev.User = user;
						rev.Comment = tx.Comment;
						rev.Data = data;
						revisions.Add(rev);
						File.WriteAllBytes(DiskPath(item.ItemPath), data);
						VaultHistoryItem h = new VaultHistoryItem();
						h.ItemPath = item.ItemPath;
						h.Version = rev.Version;
						h.TxID = _revision + 1;
						h.UserLogin = user;
						h.Comment = tx.Comment;
						h.TxDate = new VaultDateTime(DateTime.Now);
						_history.Add(h);
						if (_checkOuts.ContainsKey(item.ItemPath))
						{
							Release(item.ItemPath);
						}
						Log("  check in " + item.ItemPath);
					}
					responses.Add(resp);
				}
				if (complete)
				{
					_revision++;
				}
				Log(complete ? "  end tx revision " + _revision : "  end tx failed");
				call.Result("EndTxResult", complete ? 0 : 1211);
				call.Result("dtTxBegin", new VaultDateTime(tx.Begin));
				call.Result("nNewRevision", _revision);
				call.Result("responses", responses.ToArray());
			}
		}

		/// <summary>
		/// Work item attachments: a POST to AttachmentUpload.aspx stores the body under the item
		/// (msgid) and file name; a GET of AttachmentDownload.aspx returns it (attid is the file
		/// name). The _sessionHdr cookie must name a session made at login.
		/// </summary>
		private void HandleAttachment(HttpListenerContext ctx)
		{
			Cookie session = ctx.Request.Cookies["_sessionHdr"];
			string msgid = ctx.Request.QueryString["msgid"];
			lock (_lock)
			{
				if (session == null || !_cookieTokens.ContainsKey(session.Value))
				{
					Log("Attachment refused");
					WriteBytes(ctx, 401, "text/plain", Encoding.UTF8.GetBytes("refused"));
					return;
				}
			}
			if (ctx.Request.HttpMethod == "POST")
			{
				string name = ctx.Request.QueryString["filename"];
				MemoryStream ms = new MemoryStream();
				ctx.Request.InputStream.CopyTo(ms);
				lock (_lock)
				{
					_attachments[msgid + "/" + name] = ms.ToArray();
				}
				Log("Attachment upload " + msgid + "/" + name + " " + ms.Length + " bytes: " + ctx.Request.QueryString["description"]);
				WriteBytes(ctx, 200, "text/plain", Encoding.UTF8.GetBytes("ok"));
				return;
			}
			string key = msgid + "/" + ctx.Request.QueryString["attid"];
			byte[] data;
			lock (_lock)
			{
				_attachments.TryGetValue(key, out data);
			}
			Log("Attachment download " + key);
			if (data == null)
			{
				WriteBytes(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("no such attachment"));
				return;
			}
			WriteBytes(ctx, 200, "application/octet-stream", data);
		}

		/// <summary>
		/// The body of a POST is the file of the named item of an open transaction.
		/// </summary>
		private void HandleUpload(HttpListenerContext ctx)
		{
			Cookie auth = ctx.Request.Cookies["_authHdr"];
			string txId = ctx.Request.QueryString["TxToken"] ?? ctx.Request.QueryString["ShelveToken"];
			string fileToken = ctx.Request.QueryString["FileToken"];
			MemoryStream ms = new MemoryStream();
			ctx.Request.InputStream.CopyTo(ms);
			lock (_lock)
			{
				Transaction tx;
				if (auth == null || !_sessions.ContainsKey(auth.Value) || txId == null || fileToken == null || !_transactions.TryGetValue(txId, out tx))
				{
					Log("Upload refused");
					WriteBytes(ctx, 401, "text/plain", Encoding.UTF8.GetBytes("refused"));
					return;
				}
				tx.Uploads[fileToken] = ms.ToArray();
			}
			Log("Upload " + fileToken + " " + ms.Length + " bytes");
			WriteBytes(ctx, 200, "text/plain", Encoding.UTF8.GetBytes("ok"));
		}

		#endregion
	}
}

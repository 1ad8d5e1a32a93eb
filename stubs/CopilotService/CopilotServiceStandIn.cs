// Stands in for the AI service of Copilot, which cannot be reached here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace CopilotService.StandIn
{
	/// <summary>
	/// An HTTP service on the loopback address that answers chat requests (JSON: messages with
	/// role, content, name; tools) from a data file and appends every request to
	/// &lt;data file&gt;.log. The data file (plain text, one "key: value" a line, # comments):
	/// <code>
	/// match: &lt;fragment of the last message&gt;   starts an entry
	/// reply: &lt;text&gt;                             answers with a reply
	/// tool: &lt;name&gt;                              answers with a call of the tool
	/// arg: &lt;name&gt; = &lt;value&gt;                   an argument of the call (repeatable)
	/// </code>
	/// A request whose last message matches no entry gets the reply "(no answer)".
	/// </summary>
	public sealed class CopilotServiceStandIn : IDisposable
	{
		private class Entry
		{
			public string Fragment;
			public string Reply;
			public string Tool;
			public readonly List<KeyValuePair<string, string>> Arguments = new List<KeyValuePair<string, string>>();
		}

		private readonly List<Entry> entries;
		private readonly string logFile;
		private readonly HttpListener listener = new HttpListener();
		private readonly Thread thread;
		private readonly object logLock = new object();

		public CopilotServiceStandIn(string dataFile)
		{
			entries = Read(File.ReadAllLines(dataFile));
			logFile = dataFile + ".log";
			File.WriteAllText(logFile, string.Empty);
			int port = GetFreePort();
			Address = "http://127.0.0.1:" + port + "/copilot/";
			listener.Prefixes.Add(Address);
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "Copilot service stand-in" };
			thread.Start();
		}

		/// <summary>
		/// The address to set as the service's address.
		/// </summary>
		public string Address { get; private set; }

		public string LogFile
		{
			get
			{
				return logFile;
			}
		}

		private static int GetFreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private static List<Entry> Read(IEnumerable<string> lines)
		{
			var result = new List<Entry>();
			Entry current = null;
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				int colon = line.IndexOf(':');
				if (colon < 0)
				{
					throw new FormatException("Not a \"key: value\" line: " + line);
				}
				string key = line.Substring(0, colon).Trim();
				string value = line.Substring(colon + 1).Trim();
				if (key == "match")
				{
					result.Add(current = new Entry { Fragment = value });
					continue;
				}
				if (current == null)
				{
					throw new FormatException("A \"" + key + "\" line before the first \"match:\".");
				}
				switch (key)
				{
					case "reply":
						current.Reply = value;
						break;
					case "tool":
						current.Tool = value;
						break;
					case "arg":
						int equals = value.IndexOf('=');
						if (equals < 0)
						{
							throw new FormatException("An argument needs \"name = value\": " + value);
						}
						current.Arguments.Add(new KeyValuePair<string, string>(value.Substring(0, equals).Trim(), value.Substring(equals + 1).Trim()));
						break;
					default:
						throw new FormatException("Unknown key: " + key);
				}
			}
			return result;
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					string request;
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					{
						request = reader.ReadToEnd();
					}
					lock (logLock)
					{
						File.AppendAllText(logFile, request + Environment.NewLine);
					}
					byte[] body = Encoding.UTF8.GetBytes(Answer(JObject.Parse(request)).ToString(Newtonsoft.Json.Formatting.None));
					context.Response.ContentType = "application/json; charset=utf-8";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception ex)
				{
					try
					{
						context.Response.StatusCode = 500;
						byte[] body = Encoding.UTF8.GetBytes(ex.Message);
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private JObject Answer(JObject request)
		{
			var messages = request["messages"] as JArray;
			string last = messages == null || messages.Count == 0 ? string.Empty : (string)messages.Last["content"] ?? string.Empty;
			Entry entry = entries.FirstOrDefault(e => last.IndexOf(e.Fragment, StringComparison.Ordinal) >= 0);
			if (entry == null)
			{
				return new JObject(new JProperty("reply", "(no answer)"));
			}
			if (entry.Tool != null)
			{
				return new JObject(new JProperty("toolCall", new JObject(
					new JProperty("name", entry.Tool),
					new JProperty("arguments", new JObject(entry.Arguments.Select(a => new JProperty(a.Key, a.Value)))))));
			}
			return new JObject(new JProperty("reply", entry.Reply ?? string.Empty));
		}

		/// <summary>
		/// Stops listening and waits for the serving thread.
		/// </summary>
		public void Dispose()
		{
			if (listener.IsListening)
			{
				listener.Stop();
			}
			listener.Close();
			thread.Join(5000);
		}
	}
}

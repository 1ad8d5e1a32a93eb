// This project stands in for SQL Server, which cannot run on these machines. It does not
// evaluate T-SQL: a hand-written data file (format: see StandInDataFile) lists entries, each a
// fragment of command text and the answer to give (result sets, a row count, an error, info
// messages). A command gets the answer of the first entry whose fragment occurs in its text
// (case-insensitive, white space folded); an entry may answer a set number of times, then the
// next matching entry answers; a command that matches nothing gets no result set and a row count
// of 0. Every command received is appended to the log file beside the data file (see StandInLog).
// Devart.Data.SqlServer opens it when a connection string reads "Data Source=standin:<path>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServer.StandIn
{
	/// <summary>
	/// The stand-in for one data file. All connections to the same data file in a process share
	/// one instance, so an entry's count of answers holds across connections; when the data file
	/// is changed on disk it is read again and the counts start over.
	/// </summary>
	public sealed class StandInServer
	{
		private static readonly Dictionary<string, StandInServer> Servers = new Dictionary<string, StandInServer>(StringComparer.OrdinalIgnoreCase);

		private readonly object sync = new object();
		private List<StandInEntry> entries;
		private DateTime loadedWriteTime;
		private int commandCount;

		private StandInServer(string dataFile)
		{
			DataFile = dataFile;
			LogFile = StandInLog.GetLogFile(dataFile);
		}

		/// <summary>
		/// The full path of the data file.
		/// </summary>
		public string DataFile { get; }

		/// <summary>
		/// The full path of the log file.
		/// </summary>
		public string LogFile { get; }

		/// <summary>
		/// Returns the stand-in of a data file, reading the file when it is new or changed.
		/// </summary>
		/// <exception cref="FileNotFoundException">The data file does not exist.</exception>
		/// <exception cref="StandInFormatException">The data file does not follow the format.</exception>
		public static StandInServer Open(string dataFile)
		{
			string path = Path.GetFullPath(dataFile);
			if (!File.Exists(path))
			{
				throw new FileNotFoundException("The SQL Server stand-in data file was not found: " + path, path);
			}
			StandInServer server;
			lock (Servers)
			{
				if (!Servers.TryGetValue(path, out server))
				{
					server = new StandInServer(path);
					Servers.Add(path, server);
				}
			}
			server.EnsureLoaded();
			return server;
		}

		/// <summary>
		/// Lower-cases text and folds every run of white space to one blank, as fragments and
		/// command texts are compared.
		/// </summary>
		public static string Normalize(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			var sb = new StringBuilder(text.Length);
			bool space = false;
			foreach (char ch in text.Trim())
			{
				if (char.IsWhiteSpace(ch))
				{
					space = true;
					continue;
				}
				if (space)
				{
					sb.Append(' ');
					space = false;
				}
				sb.Append(char.ToLowerInvariant(ch));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Logs a command with its parameter values and returns the answer of the first available
		/// entry whose fragment occurs in the command text, counting that answer.
		/// </summary>
		public StandInResponse Execute(string commandText, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			lock (sync)
			{
				EnsureLoaded();
				commandCount++;
				StandInLog.Append(LogFile, commandCount, commandText, parameters);
				string text = Normalize(commandText);
				foreach (StandInEntry entry in entries)
				{
					if (entry.IsAvailable && entry.Matches(text))
					{
						entry.Used++;
						return new StandInResponse(entry);
					}
				}
				return new StandInResponse(null);
			}
		}

		private void EnsureLoaded()
		{
			lock (sync)
			{
				DateTime writeTime = File.GetLastWriteTimeUtc(DataFile);
				if (entries == null || writeTime != loadedWriteTime)
				{
					entries = StandInDataFile.Read(DataFile);
					loadedWriteTime = writeTime;
				}
			}
		}
	}
}

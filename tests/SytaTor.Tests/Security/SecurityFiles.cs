using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.SytaTor;

namespace SytaTor.Tests.Security
{
	/// <summary>
	/// Gives each Security Manager test its own copy of a stand-in data file of this folder and a
	/// connection to it; reads back what the stand-in logged.
	/// </summary>
	internal static class SecurityFiles
	{
		private static readonly string Root = Path.Combine(Path.GetTempPath(), "sytator-security-" + Guid.NewGuid().ToString("N"));

		public static string Copy(string name)
		{
			string directory = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			string target = Path.Combine(directory, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Security", name), target);
			return target;
		}

		public static IDataConnectionSupport Connect(string dataFile)
		{
			IDataConnectionSupport connectionSupport = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;
			connectionSupport.Open();
			return connectionSupport;
		}

		/// <summary>
		/// The logged commands, each with its white space folded.
		/// </summary>
		public static List<string> ReadLog(string dataFile)
		{
			var commands = new List<string>();
			var text = new List<string>();
			if (!File.Exists(dataFile + ".log"))
			{
				return commands;
			}
			foreach (string line in File.ReadAllLines(dataFile + ".log"))
			{
				if (line.StartsWith("-- command ", StringComparison.Ordinal))
				{
					text.Clear();
				}
				else if (line == "GO")
				{
					commands.Add(string.Join(" ", text.Select(t => string.Join(" ", t.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))).Where(t => t.Length > 0)));
				}
				else
				{
					text.Add(line);
				}
			}
			return commands;
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SytaTor.Tests.Data
{
	/// <summary>
	/// Gives each test its own copy of a stand-in data file (so entry counts and the log start
	/// fresh) and reads back the commands the stand-in logged.
	/// </summary>
	internal static class StandInFiles
	{
		private static readonly string Root = CreateRoot();

		private static string CreateRoot()
		{
			string root = Path.Combine(Path.GetTempPath(), "sytator-standin-" + Guid.NewGuid().ToString("N"));
			AppDomain.CurrentDomain.DomainUnload += (sender, e) => Delete(root);
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Delete(root);
			return root;
		}

		private static void Delete(string root)
		{
			try
			{
				if (Directory.Exists(root))
				{
					Directory.Delete(root, true);
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		public static string Copy(string name, string folder = "Data")
		{
			string directory = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			string target = Path.Combine(directory, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder, name), target);
			return target;
		}

		/// <summary>
		/// The logged commands in order: text with white space folded, then one "@name = value"
		/// line per parameter.
		/// </summary>
		public static List<string> ReadLog(string dataFile)
		{
			var commands = new List<string>();
			var text = new List<string>();
			foreach (string line in ReadLogLines(dataFile))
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
					text.Add(line.StartsWith("-- @", StringComparison.Ordinal) ? line.Substring(3) : line);
				}
			}
			return commands;
		}

		/// <summary>
		/// The lines of the log, read while the program may still append to it (a plain read
		/// would refuse its writes).
		/// </summary>
		private static IEnumerable<string> ReadLogLines(string dataFile)
		{
			using (var reader = new StreamReader(new FileStream(dataFile + ".log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					yield return line;
				}
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using SytaTor.Tests.Data;

namespace SytaTor.Tests.TestSupport
{
	/// <summary>
	/// The unit test support's stand-in data files (each test gets its own copy, so the log starts
	/// empty) and the command-line host started as the launcher starts it after its licence check.
	/// </summary>
	internal static class TestSupportFiles
	{
		public static string Copy(string name)
		{
			return StandInFiles.Copy(name, "TestSupport");
		}

		public static string ConnectionString(string dataFile)
		{
			return "Data Source=standin:" + dataFile + ";Initial Catalog=SampleDb";
		}

		/// <summary>
		/// The logged commands in order (see StandInFiles.ReadLog); none when nothing was sent.
		/// </summary>
		public static List<string> ReadLog(string dataFile)
		{
			return File.Exists(dataFile + ".log") ? StandInFiles.ReadLog(dataFile) : new List<string>();
		}

		/// <summary>
		/// Starts the host with the arguments; whileRunning sees the started host before it is
		/// disposed.
		/// </summary>
		public static int Run(string[] args, out string output, out string error, Action whileRunning = null)
		{
			return SytaTor.Tests.Shell.CommandLineRun.Run(args, out output, out error, whileRunning == null ? null : (Action<global::CommandLine.CommandLineHost>)(host => whileRunning()));
		}
	}
}

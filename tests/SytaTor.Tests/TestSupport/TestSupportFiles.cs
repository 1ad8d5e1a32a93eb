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
		private static readonly string Root = CreateRoot();

		private static string CreateRoot()
		{
			string root = Path.Combine(Path.GetTempPath(), "sytator-testsupport-" + Guid.NewGuid().ToString("N"));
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

		public static string Copy(string name)
		{
			string directory = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			string target = Path.Combine(directory, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestSupport", name), target);
			return target;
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
			TextWriter savedOut = Console.Out, savedError = Console.Error;
			StringWriter outWriter = new StringWriter(), errorWriter = new StringWriter();
			Console.SetOut(outWriter);
			Console.SetError(errorWriter);
			try
			{
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					int exitCode = host.Start(args);
					whileRunning?.Invoke();
					return exitCode;
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Console.SetError(savedError);
				Environment.ExitCode = 0;
				output = outWriter.ToString();
				error = errorWriter.ToString();
			}
		}
	}
}

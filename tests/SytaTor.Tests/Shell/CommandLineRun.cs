using System;
using System.IO;
using Devart.Shell;

namespace SytaTor.Tests.Shell
{
	/// <summary>
	/// Starts the command-line host as Launcher.Program.Run does after a valid licence, with the
	/// arguments the process would have, and captures what it writes; afterRun sees the started
	/// host before it is disposed.
	/// </summary>
	internal static class CommandLineRun
	{
		public static int Run(string[] args, out string output, out string error, Action<global::CommandLine.CommandLineHost> afterRun = null)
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
					afterRun?.Invoke(host);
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

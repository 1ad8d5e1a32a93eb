using System;
using System.IO;
using Devart.Shell;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// Starts the command-line host as the launcher does after a valid licence (it loads the
	/// monitor's assemblies beside the tests and runs their registrations) and runs the test's
	/// steps while the host is up.
	/// </summary>
	internal static class MonitorHost
	{
		public static void Run(Action steps)
		{
			MonitorFiles.EnsurePoolThreads();
			TextWriter savedOut = Console.Out;
			Console.SetOut(new StringWriter());
			try
			{
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					host.Start(new[] { "/?" });
					Console.SetOut(savedOut);
					steps();
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Environment.ExitCode = 0;
			}
		}
	}
}

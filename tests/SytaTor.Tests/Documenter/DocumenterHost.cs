using System;
using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// Runs a test body inside the command-line host as the launcher starts it after a valid
	/// licence (modules loaded, registrations made), with a fresh output folder.
	/// </summary>
	internal static class DocumenterHost
	{
		public static void Run(Action<IIocContainer, string> body)
		{
			string folder = Path.Combine(Path.GetTempPath(), "sytator-doc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			TextWriter savedOut = Console.Out;
			try
			{
				Console.SetOut(new StringWriter());
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					host.Start(new[] { "/?" });
					Console.SetOut(savedOut);
					body(ServiceManager.GetContainer(Constants.SqlProviderId), folder);
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Environment.ExitCode = 0;
				try
				{
					Directory.Delete(folder, true);
				}
				catch (IOException)
				{
				}
			}
		}
	}

	/// <summary>
	/// Keeps what a command-line run writes.
	/// </summary>
	internal class RecordingOutput : IOutput
	{
		public readonly List<string> Lines = new List<string>();

		public void WriteMessage(string message)
		{
			Lines.Add(message);
		}

		public void WriteError(string message)
		{
			Lines.Add("Error: " + message);
		}

		public void WriteProgress(string message, string progressName)
		{
			Lines.Add(message);
		}
	}
}

using System;
using System.IO;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Copilot.Data;

namespace SytaTor.Tests.Copilot
{
	/// <summary>
	/// Gives each Copilot test its own copy of a data file of this folder, a connection to the SQL
	/// Server stand-in and the provider container of a started command-line host.
	/// </summary>
	internal static class CopilotFiles
	{
		private static readonly string Root = Path.Combine(Path.GetTempPath(), "sytator-copilot-" + Guid.NewGuid().ToString("N"));

		public static string Copy(string name)
		{
			string directory = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			string target = Path.Combine(directory, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Copilot", name), target);
			return target;
		}

		public static IDataConnection Connect(string dataFile)
		{
			return new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop"));
		}

		/// <summary>
		/// Runs the steps with the Copilot service stand-in answering from the chat file at the
		/// address the client reads (restored afterwards); returns the requests it got.
		/// </summary>
		public static string[] WithService(string chatFile, Action steps)
		{
			string savedAddress = Environment.GetEnvironmentVariable(AiAssistantClientFactory.AddressVariable);
			using (var service = new global::CopilotService.StandIn.CopilotServiceStandIn(chatFile))
			{
				Environment.SetEnvironmentVariable(AiAssistantClientFactory.AddressVariable, service.Address);
				try
				{
					steps();
				}
				finally
				{
					Environment.SetEnvironmentVariable(AiAssistantClientFactory.AddressVariable, savedAddress);
				}
				return File.ReadAllLines(service.LogFile);
			}
		}

		/// <summary>
		/// Starts the command-line host (as the launcher does after a valid licence), which loads
		/// the modules, and runs the steps with the SQL provider's container.
		/// </summary>
		public static void WithHost(Action<IIocContainer> steps)
		{
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				TextWriter savedOut = Console.Out;
				Console.SetOut(new StringWriter());
				try
				{
					host.Start(new[] { "/?" });
				}
				finally
				{
					Console.SetOut(savedOut);
					Environment.ExitCode = 0;
				}
				steps(ServiceManager.GetContainer(Constants.SqlProviderId));
			}
		}
	}
}

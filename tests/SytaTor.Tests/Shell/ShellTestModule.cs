/*
 * Supplies a module that the command-line host picks up through IExportModule.GetExports. It has
 * an echo command, a command gated behind a feature that is never added, and a module that
 * registers a service and a command group. ShellTestModule records each lifecycle call in a static
 * list, which CommandLineHostTests reads to check the order RegisterServices, RegisterCommands,
 * Attach, and finally Detach on dispose. The echo command uses the registered service while it
 * runs.
 */
using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.Shell.Integration.Interfaces;

namespace SytaTor.Tests.Shell
{
	/// <summary>
	/// A module of the test assembly, found by the command-line host like any module beside the
	/// program: one command, one command behind a feature nobody adds, and a [Module].
	/// </summary>
	public class ShellTestExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			return new[] { typeof(EchoCommandLineProvider), typeof(GatedCommandLineProvider), typeof(ShellTestModule) };
		}
	}

	[CommandLineProvider("shelltestecho")]
	internal class EchoCommandLineProvider : BaseCommandLineProvider
	{
		/// <summary>
		/// text stays null until /text is read, and CheckForRequiredOptions uses that null to
		/// report the missing option. exitCode stays 0 unless /exitcode is given.
		/// </summary>
		private string text;
		private int exitCode;

		public override string OperationDescription
		{
			get { return "Writes the text of its /text option."; }
		}

		public override IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType format)
		{
			// Adds the two descriptions to the base provider's descriptions, and help lists both.
			IDictionary<string, string> options = base.GetOptionsDescription(argument, format);
			options.Add("text", "The text to write.");
			options.Add("exitcode", "The exit code to end with.");
			return options;
		}

		public override void ReadOption(string argument, ICommandLineOption option)
		{
			// The option name is lowercased and mapped through GetOptionLongValue, then checked by
			// ValidateOption. Names not handled here go to the base provider.
			string name = GetOptionLongValue(option.Name.ToLowerInvariant());
			ValidateOption(argument, name);
			if (name == "text")
			{
				text = option.Value;
			}
			else if (name == "exitcode")
			{
				// /exitcode:7 is parsed to 7, which DoWorkInternal returns as the command's exit
				// code.
				exitCode = int.Parse(option.Value);
			}
			else
			{
				base.ReadOption(argument, option);
			}
		}

		protected override string CheckForRequiredOptions(string argName)
		{
			return text == null ? "text" : base.CheckForRequiredOptions(argName);
		}

		protected override int DoWorkInternal(ICommandLine cmdLine)
		{
			// The service the test module registered is there while the command runs.
			WriteMessage(ServiceManager.GetService<IShellTestService>().Prefix + text);
			return exitCode;
		}

		public override string GetSamples(string command, string commandArgument, CommandLineOutputFormatType format)
		{
			return FormatSamples("sytatorsqlcmd /shelltestecho /text:hello", format);
		}
	}

	/// <summary>
	/// ShellTestMissingFeature is never added, so the help output leaves this command out.
	/// </summary>
	[CommandLineProvider("shelltestgated", Feature = "ShellTestMissingFeature")]
	internal class GatedCommandLineProvider : BaseCommandLineProvider
	{
		public override string OperationDescription
		{
			get { return "Never available."; }
		}

		protected override int DoWorkInternal(ICommandLine cmdLine)
		{
			return 0;
		}
	}

	public interface IShellTestService
	{
		string Prefix { get; }
	}

	internal class ShellTestService : IShellTestService
	{
		public string Prefix
		{
			get { return "echo: "; }
		}
	}

	[Module("6D1A0A39-53E4-4C3B-9B0D-2B7C1A6E0F11", false, Feature = "Search")]
	internal class ShellTestModule : IModuleServices, IModuleCommands, IModuleBase
	{
		/// <summary>
		/// The list is static and shared by every host run in the test process, so a test clears it
		/// before it reads the order of calls.
		/// </summary>
		public static readonly List<string> Calls = new List<string>();

		public void RegisterServices(IServicesIntegration services)
		{
			Calls.Add("RegisterServices");
			services.RegisterService<IShellTestService, ShellTestService>();
		}

		public void RegisterCommands(ICommandsIntegration commands)
		{
			Calls.Add("RegisterCommands");
			commands.AddGroup("ShellTest");
			commands.Add("ShellTestRun", "ShellTest", "Tools", "Run", "Run");
		}

		public void Attach(IShellIntegration shellIntegration)
		{
			Calls.Add("Attach");
		}

		public void Detach()
		{
			Calls.Add("Detach");
		}
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.Shell.Core.CommandLine;

namespace Devart.Shell
{
	/// <summary>
	/// The command-line host. Start reads the process's own command line ("/command /option:value
	/// ..."), sets up ServiceManager (InitializeFeatures, then the module assemblies beside the
	/// program), calls OnStarted and runs the command's [CommandLineProvider]. With no command or
	/// "/?" it lists the commands, with "command /?" it shows the command's help. The exit code goes
	/// to Environment.ExitCode; Dispose detaches the modules.
	/// </summary>
	public abstract class CommandLineShell : IShellService, IDisposable
	{
		/// <summary>
		/// The features of the product whatever its edition: the ones that module code checks but
		/// that no edition list names.
		/// </summary>
		internal static readonly string[] CommonFeatures =
		{
			"CodeAnalysis",
			"ComparerBackup",
			"ConvertExecToScript",
			"DataComparer",
			"DataComparerUI",
			"Diagramming",
			"ExecutionWarningsIgnoreCodeFragments",
			"Monitor",
			"QueryProfilerModule",
			"SchemaComparerUI",
			"ScriptsFolderStructureOptions",
			"Search",
			"SecurityManager",
			"SourceControl"
		};

		private readonly ShellInitParameters parameters;
		private ModuleLoader loader;

		protected CommandLineShell(ShellInitParameters parameters)
		{
			this.parameters = parameters;
		}

		public IProductInfo ProductInfo
		{
			get { return parameters.ProductInfo; }
		}

		public CultureInfo LocaleInfo
		{
			get { return CultureInfo.CurrentCulture; }
		}

		/// <summary>
		/// The command-line host runs in no IDE.
		/// </summary>
		public IdeType IdeType
		{
			get { return IdeType.None; }
		}

		/// <summary>
		/// The command-line host has no window to close: the event is never raised.
		/// </summary>
		public event ShellClosingEventHandler Closing
		{
			add { }
			remove { }
		}

		/// <summary>
		/// Called before the modules load; a product adds its edition's features after the base.
		/// </summary>
		protected virtual void InitializeFeatures(IFeaturesContainer featuresContainer)
		{
			foreach (string feature in CommonFeatures)
			{
				featuresContainer.AddFeature(feature);
			}
		}

		/// <summary>
		/// Called after the modules are started, before the command runs.
		/// </summary>
		protected virtual void OnStarted()
		{
		}

		public void Start()
		{
			Start(Environment.GetCommandLineArgs().Skip(1).ToArray());
		}

		/// <summary>
		/// Runs the given arguments (Start passes the process's own) and returns the exit code,
		/// which also goes to Environment.ExitCode.
		/// </summary>
		internal int Start(string[] arguments)
		{
			ServiceManager.Reset();
			OptionsService options = new OptionsService();
			ServiceManager.RegisterService(typeof(IShellService), this);
			ServiceManager.RegisterService(typeof(IOptionsService), options);
			ServiceManager.RegisterService(typeof(IAsyncOperationsService), new AsyncOperationsService(null));
			ServiceManager.RegisterService(typeof(IErrorReportService), new ErrorReportService());
			InitializeFeatures(ServiceManager.Features);
			loader = new ModuleLoader(AppDomain.CurrentDomain.BaseDirectory, options);
			loader.Load();
			OnStarted();
			int exitCode = Execute(arguments);
			Environment.ExitCode = exitCode;
			return exitCode;
		}

		private int Execute(string[] arguments)
		{
			List<string> args = arguments.Where(a => !string.IsNullOrWhiteSpace(a)).ToList();
			if (args.Count == 0 || ParsedCommandLine.IsHelp(args[0]))
			{
				WriteCommands();
				return BaseCommandLineProvider.ExitCodeSuccess;
			}

			string command = ParsedCommandLine.StripPrefix(args[0]);
			Type providerType;
			if (!loader.CommandLineProviders.TryGetValue(command, out providerType))
			{
				Console.Error.WriteLine(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineUnknownCommand, command, ProgramName));
				return BaseCommandLineProvider.ExitCodeUsageError;
			}
			command = loader.CommandLineProviders.Keys.First(k => string.Equals(k, command, StringComparison.OrdinalIgnoreCase));

			ICommandLineProvider provider = null;
			ConsoleCancelEventHandler cancel = (sender, e) =>
			{
				e.Cancel = true;
				provider.CancelAsync();
			};
			try
			{
				provider = (ICommandLineProvider)Activator.CreateInstance(providerType, true);
				if (args.Skip(1).Any(ParsedCommandLine.IsHelp))
				{
					WriteHelp(command, provider);
					return BaseCommandLineProvider.ExitCodeSuccess;
				}
				ICommandLine cmdLine = ParsedCommandLine.Parse(command, args.Skip(1));
				Console.CancelKeyPress += cancel;
				return provider.DoWork(cmdLine);
			}
			catch (OperationCanceledException)
			{
				return BaseCommandLineProvider.ExitCodeCtrlBreak;
			}
			catch (CommandLineException ex)
			{
				Console.Error.WriteLine(ex.Message);
				return ex.ExitCode;
			}
			catch (Exception ex)
			{
				if (provider != null)
				{
					provider.HandleException(ex);
				}
				else
				{
					ServiceManager.HandleException(this, ex);
				}
				return BaseCommandLineProvider.ExitCodeUnhandledException;
			}
			finally
			{
				Console.CancelKeyPress -= cancel;
			}
		}

		/// <summary>
		/// The program's name in usage lines: the file name of the host's own assembly.
		/// </summary>
		private string ProgramName
		{
			get { return Path.GetFileNameWithoutExtension(GetType().Assembly.Location); }
		}

		private void WriteCommands()
		{
			TextWriter output = Console.Out;
			if (ProductInfo != null)
			{
				output.WriteLine("{0} {1}", ProductInfo.GetString(ProductInfoString.ProductName), ProductInfo.Version);
			}
			output.WriteLine(ShellSR.CmdLineUsage, ProgramName);
			output.WriteLine(ShellSR.CmdLineUsageHelp, ProgramName);
			output.WriteLine();
			if (loader.CommandLineProviders.Count == 0)
			{
				output.WriteLine(ShellSR.CmdLineNoCommands);
				return;
			}
			output.WriteLine(ShellSR.CmdLineCommands);
			List<KeyValuePair<string, string>> commands = new List<KeyValuePair<string, string>>();
			foreach (KeyValuePair<string, Type> pair in loader.CommandLineProviders.OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase))
			{
				string description;
				try
				{
					description = ((ICommandLineProvider)Activator.CreateInstance(pair.Value, true)).OperationDescription;
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(this, ex);
					description = string.Empty;
				}
				commands.Add(new KeyValuePair<string, string>("/" + pair.Key, description));
			}
			WriteTable(output, commands);
		}

		private void WriteHelp(string command, ICommandLineProvider provider)
		{
			TextWriter output = Console.Out;
			output.WriteLine(provider.OperationDescription);
			output.WriteLine();
			output.WriteLine(ShellSR.CmdLineCommandUsage, ProgramName, command);
			IDictionary<string, string> arguments = provider.GetArgumentsDescription();
			if (arguments != null && arguments.Count > 0)
			{
				output.WriteLine();
				output.WriteLine(ShellSR.CmdLineArguments);
				WriteTable(output, arguments.Select(p => new KeyValuePair<string, string>("/" + p.Key, p.Value)));
			}
			IDictionary<string, string> options = provider.GetOptionsDescription(command, CommandLineOutputFormatType.Console);
			if (options != null && options.Count > 0)
			{
				output.WriteLine();
				output.WriteLine(ShellSR.CmdLineOptions);
				WriteTable(output, options.Select(p => new KeyValuePair<string, string>("/" + p.Key, p.Value)));
			}
			List<ExitCodeInfo> exitCodes = provider.GetExitCodes();
			if (exitCodes != null && exitCodes.Count > 0)
			{
				output.WriteLine();
				output.WriteLine(ShellSR.CmdLineExitCodes);
				WriteTable(output, exitCodes.Select(c => new KeyValuePair<string, string>(c.Code.ToString(CultureInfo.InvariantCulture), c.Description)));
			}
			string samples = provider.GetSamples(command, null, CommandLineOutputFormatType.Console);
			if (!string.IsNullOrEmpty(samples))
			{
				output.WriteLine();
				output.WriteLine(ShellSR.CmdLineSamples);
				output.Write(samples);
			}
		}

		/// <summary>
		/// Two columns; the lines of a multi-line text are indented to the second column.
		/// </summary>
		private static void WriteTable(TextWriter output, IEnumerable<KeyValuePair<string, string>> rows)
		{
			List<KeyValuePair<string, string>> list = rows.ToList();
			int width = list.Count == 0 ? 0 : list.Max(r => r.Key.Length) + 2;
			string indent = new string(' ', width + 2);
			foreach (KeyValuePair<string, string> row in list)
			{
				string[] lines = (row.Value ?? string.Empty).Replace("\r\n", "\n").Split('\n');
				output.WriteLine("  " + row.Key.PadRight(width) + lines[0]);
				foreach (string line in lines.Skip(1))
				{
					output.WriteLine(indent + line);
				}
			}
		}

		public void Dispose()
		{
			if (loader != null)
			{
				loader.Dispose();
				loader = null;
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// Base of the command-line providers. DoWork reads every option through ReadOption (an option
	/// given twice is exit code 11), then ValidateCommamdLine (CheckForRequiredOptions), BeforeDoWork
	/// and DoWorkInternal, whose result is the exit code. A derived class adds its options to
	/// GetOptionsDescription (keys are the long option names) and reads them in ReadOption, passing
	/// the others to the base, which rejects them.
	/// </summary>
	public abstract class BaseCommandLineProvider : ICommandLineProvider
	{
		public const int ExitCodeSuccess = 0;
		public const int ExitCodeUnhandledException = 1;
		public const int ExitCodeCtrlBreak = 2;
		public const int ExitCodeFailed = 3;
		public const int ExitCodeUsageError = CommandLineUsageException.UsageErrorCode;
		public const int ExitCodeArgumentsError = 11;
		public const int ExitCodeTrialExpired = 20;

		private readonly Dictionary<string, string> shortOptionNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public abstract string OperationDescription { get; }

		/// <summary>
		/// True once CancelAsync has been called.
		/// </summary>
		protected bool CancellationRequested { get; private set; }

		public virtual IDictionary<string, string> GetArgumentsDescription()
		{
			return new Dictionary<string, string>();
		}

		public virtual IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType format)
		{
			return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		public virtual List<ExitCodeInfo> GetExitCodes()
		{
			return new List<ExitCodeInfo>
			{
				new ExitCodeInfo(ExitCodeSuccess, ShellSR.ErrorCodesSuccess),
				new ExitCodeInfo(ExitCodeUnhandledException, ShellSR.ErrorCodesUnhandledException),
				new ExitCodeInfo(ExitCodeCtrlBreak, ShellSR.ErrorCodesCtrlBreak),
				new ExitCodeInfo(ExitCodeUsageError, ShellSR.ErrorCodesUsageError),
				new ExitCodeInfo(ExitCodeArgumentsError, ShellSR.ErrorCodesIllegalArgumentDuplication)
			};
		}

		public virtual string GetSamples(string command, string commandArgument, CommandLineOutputFormatType format)
		{
			return string.Empty;
		}

		/// <summary>
		/// Lays out sample text for the output: one sample line per line, indented, with the line
		/// breaks of the running system.
		/// </summary>
		protected string FormatSamples(string samples, CommandLineOutputFormatType format)
		{
			if (string.IsNullOrEmpty(samples))
			{
				return string.Empty;
			}
			StringBuilder text = new StringBuilder();
			foreach (string line in samples.Replace("\r\n", "\n").Trim('\n').Split('\n'))
			{
				text.Append("  ").Append(line.TrimEnd()).Append(Environment.NewLine);
			}
			return text.ToString();
		}

		/// <summary>
		/// Reached by every option that no derived class reads: an unknown option is a usage error.
		/// </summary>
		public virtual void ReadOption(string argument, ICommandLineOption option)
		{
			throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineUnknownSwitch, option.Name));
		}

		/// <summary>
		/// A usage error unless the option (long name) is one that GetOptionsDescription lists.
		/// </summary>
		protected void ValidateOption(string argument, string optionName)
		{
			IDictionary<string, string> options = GetOptionsDescription(argument, CommandLineOutputFormatType.Console);
			foreach (string name in options.Keys)
			{
				if (string.Equals(name, optionName, StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
			}
			throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineUnknownSwitch, optionName));
		}

		/// <summary>
		/// Lets the option be given by a short name, e.g. RegShortOptionName("fi", "fixindexes").
		/// </summary>
		protected void RegShortOptionName(string shortName, string longName)
		{
			shortOptionNames[shortName] = longName;
		}

		/// <summary>
		/// The long name of a short option name; any other name is returned as it is.
		/// </summary>
		protected string GetOptionLongValue(string name)
		{
			string longName;
			return name != null && shortOptionNames.TryGetValue(name, out longName) ? longName : name;
		}

		/// <summary>
		/// "true", "yes", "on", "1" and a bare switch (no value) give true; "false", "no", "off", "0"
		/// give false; anything else gives null.
		/// </summary>
		public static bool? ConvertToBool(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return true;
			}
			switch (value.Trim().ToLowerInvariant())
			{
				case "true":
				case "yes":
				case "on":
				case "1":
					return true;
				case "false":
				case "no":
				case "off":
				case "0":
					return false;
				default:
					return null;
			}
		}

		/// <summary>
		/// A usage error naming the first required option that is missing (CheckForRequiredOptions).
		/// </summary>
		public virtual void ValidateCommamdLine(ICommandLine cmdLine)
		{
			string missingOption = CheckForRequiredOptions(cmdLine.Command);
			if (!string.IsNullOrEmpty(missingOption))
			{
				throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineMissingSwitch, missingOption));
			}
		}

		/// <summary>
		/// The name of a required option that was not given, or null when all are there.
		/// </summary>
		protected virtual string CheckForRequiredOptions(string argName)
		{
			return null;
		}

		protected virtual void BeforeDoWork(ICommandLine cmdLine)
		{
		}

		protected abstract int DoWorkInternal(ICommandLine cmdLine);

		public int DoWork(ICommandLine cmdLine)
		{
			HashSet<string> given = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (ICommandLineOption option in cmdLine.Options)
			{
				if (!given.Add(GetOptionLongValue(option.Name)))
				{
					throw new CommandLineException(ExitCodeArgumentsError, string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineArgumentDuplication, option.Name));
				}
			}
			foreach (ICommandLineOption option in cmdLine.Options)
			{
				ReadOption(cmdLine.Command, option);
			}
			ValidateCommamdLine(cmdLine);
			BeforeDoWork(cmdLine);
			return DoWorkInternal(cmdLine);
		}

		/// <summary>
		/// Asked by Ctrl+C. The base cannot stop DoWorkInternal, so it ends the process with exit
		/// code 2; a provider that can stop its work overrides this.
		/// </summary>
		public virtual void CancelAsync()
		{
			CancellationRequested = true;
			Console.Out.Flush();
			Environment.Exit(ExitCodeCtrlBreak);
		}

		/// <summary>
		/// Writes the exception's message to the error output.
		/// </summary>
		public virtual void HandleException(Exception exception)
		{
			ServiceManager.HandleException(this, exception);
		}

		protected void WriteMessage(string message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Writes the message as a line of its category: errors and unit test errors with
		/// "Error: ", warnings with "Warning: ", other messages as they are.
		/// </summary>
		protected void WriteCategoryLine(ErrorCategory category, string message)
		{
			switch (category)
			{
				case ErrorCategory.Error:
				case ErrorCategory.UtestError:
					Console.WriteLine("Error: " + message);
					break;
				case ErrorCategory.Warning:
					Console.WriteLine("Warning: " + message);
					break;
				default:
					Console.WriteLine(message);
					break;
			}
		}

		/// <summary>
		/// Writes a progress message; a message of the same progress (id) as the one written just
		/// before is written once only.
		/// </summary>
		protected void WriteProgressMessage(string message, string id)
		{
			if (message == lastProgressMessage && id == lastProgressId)
			{
				return;
			}
			lastProgressMessage = message;
			lastProgressId = id;
			Console.WriteLine(message);
		}

		private string lastProgressMessage;

		private string lastProgressId;
	}
}

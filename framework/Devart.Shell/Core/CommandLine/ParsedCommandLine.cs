using System;
using System.Collections.Generic;
using System.Globalization;

namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// The command line of the command-line host: "/command /option:value /flag ...". The command
	/// may be written with or without its leading '/' or '-'; options must have one.
	/// </summary>
	internal sealed class ParsedCommandLine : ICommandLine
	{
		private ParsedCommandLine(string command, IList<ICommandLineOption> options)
		{
			Command = command;
			Options = options;
		}

		public string Command { get; private set; }

		public IList<ICommandLineOption> Options { get; private set; }

		/// <summary>
		/// "/?", "-?", "?", "/help" and "-help" ask for help.
		/// </summary>
		public static bool IsHelp(string argument)
		{
			string name = StripPrefix(argument);
			return name == "?" || string.Equals(name, "help", StringComparison.OrdinalIgnoreCase);
		}

		public static string StripPrefix(string argument)
		{
			argument = (argument ?? string.Empty).Trim();
			return argument.StartsWith("/", StringComparison.Ordinal) || argument.StartsWith("-", StringComparison.Ordinal) ? argument.Substring(1) : argument;
		}

		/// <summary>
		/// Throws CommandLineUsageException for an option without its '/' or '-' or without a name.
		/// </summary>
		public static ParsedCommandLine Parse(string command, IEnumerable<string> optionArguments)
		{
			List<ICommandLineOption> options = new List<ICommandLineOption>();
			foreach (string argument in optionArguments)
			{
				if (string.IsNullOrWhiteSpace(argument))
				{
					continue;
				}
				string text = argument.Trim();
				if (!text.StartsWith("/", StringComparison.Ordinal) && !text.StartsWith("-", StringComparison.Ordinal))
				{
					throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineInvalidArgument, argument));
				}
				text = text.Substring(1);
				int separator = text.IndexOfAny(new[] { ':', '=' });
				string name = separator < 0 ? text : text.Substring(0, separator);
				string value = separator < 0 ? null : text.Substring(separator + 1);
				if (name.Length == 0)
				{
					throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineInvalidArgument, argument));
				}
				if (value != null && value.Length > 1 && value.StartsWith("\"", StringComparison.Ordinal) && value.EndsWith("\"", StringComparison.Ordinal))
				{
					value = value.Substring(1, value.Length - 2);
				}
				options.Add(new CommandLineOption(name, value));
			}
			return new ParsedCommandLine(command, options);
		}
	}
}

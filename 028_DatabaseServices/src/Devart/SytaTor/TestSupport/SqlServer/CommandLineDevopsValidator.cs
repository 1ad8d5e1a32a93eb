using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// Gates the command's DevOps options on a feature: the provider skips them in ReadOption
	/// (IsDevopsOption) and Validate rejects them when the feature is not available.
	/// </summary>
	internal class CommandLineDevopsValidator
	{
		private readonly string feature;
		private readonly HashSet<string> options;

		/// <param name="feature">The feature the options need.</param>
		/// <param name="options">The names of the DevOps options (none for a command that has
		/// none).</param>
		public CommandLineDevopsValidator(string feature, params string[] options)
		{
			this.feature = feature;
			this.options = new HashSet<string>(options, StringComparer.OrdinalIgnoreCase);
		}

		public bool IsDevopsOption(ICommandLineOption option)
		{
			return option != null && options.Contains(option.Name);
		}

		/// <exception cref="CommandLineUsageException">A DevOps option is given and the feature is
		/// not available.</exception>
		public void Validate(ICommandLine cmdLine)
		{
			ICommandLineOption option = cmdLine.Options.FirstOrDefault(IsDevopsOption);
			if (option != null && !ServiceManager.Features.IsAvailable(feature))
			{
				throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineUnknownSwitch, option.Name));
			}
		}
	}
}

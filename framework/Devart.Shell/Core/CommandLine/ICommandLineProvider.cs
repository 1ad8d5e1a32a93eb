using System.Collections.Generic;

namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// What the command-line host asks of a [CommandLineProvider] class.
	/// </summary>
	public interface ICommandLineProvider
	{
		/// <summary>
		/// One line telling what the command does (the host's list of commands).
		/// </summary>
		string OperationDescription { get; }

		IDictionary<string, string> GetArgumentsDescription();

		IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType format);

		List<ExitCodeInfo> GetExitCodes();

		string GetSamples(string command, string commandArgument, CommandLineOutputFormatType format);

		void ReadOption(string argument, ICommandLineOption option);

		void ValidateCommamdLine(ICommandLine cmdLine);

		/// <summary>
		/// Reads the options, validates and runs the command; returns the exit code.
		/// </summary>
		int DoWork(ICommandLine cmdLine);

		void CancelAsync();

		void HandleException(System.Exception exception);
	}
}

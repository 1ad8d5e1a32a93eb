using System;

namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// Ends a command with the given exit code; the host writes the message to the error output.
	/// </summary>
	[Serializable]
	public class CommandLineException : Exception
	{
		public CommandLineException(int exitCode, string message)
			: base(message)
		{
			ExitCode = exitCode;
		}

		public CommandLineException(int exitCode, string message, Exception innerException)
			: base(message, innerException)
		{
			ExitCode = exitCode;
		}

		public int ExitCode { get; private set; }
	}
}

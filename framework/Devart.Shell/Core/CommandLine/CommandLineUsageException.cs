using System;

namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// A wrong command line (unknown option, bad value, missing option): exit code 10.
	/// </summary>
	[Serializable]
	public class CommandLineUsageException : CommandLineException
	{
		public const int UsageErrorCode = 10;

		public CommandLineUsageException(string message)
			: base(UsageErrorCode, message)
		{
		}
	}
}

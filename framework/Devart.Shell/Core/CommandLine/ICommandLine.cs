using System.Collections.Generic;

namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// The parsed command line: the command (verb) and its options in the order given.
	/// </summary>
	public interface ICommandLine
	{
		string Command { get; }

		IList<ICommandLineOption> Options { get; }
	}
}

namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// One option of the command line, "/name:value" (or "/name=value"); a bare "/name" has a null
	/// Value.
	/// </summary>
	public interface ICommandLineOption
	{
		string Name { get; }

		string Value { get; }
	}
}

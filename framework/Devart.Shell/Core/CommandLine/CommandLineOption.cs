/*
 * Immutable name and value of one parsed command-line option, stored exactly as given.
 */
namespace Devart.Shell.Core.CommandLine
{
	internal sealed class CommandLineOption : ICommandLineOption
	{
		public CommandLineOption(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }

		public string Value { get; private set; }
	}
}

using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks an exported command-line provider and names the verb that runs it, for example
	/// [CommandLineProvider("dataexport", Feature = "DataExportCommandLine")].
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class CommandLineProviderAttribute : FeatureDependentAttribute
	{
		public CommandLineProviderAttribute(string command)
		{
			Command = command;
		}

		public string Command { get; private set; }
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// Where a command's help text goes.
	/// </summary>
	public enum CommandLineOutputFormatType
	{
		Console
	}
}

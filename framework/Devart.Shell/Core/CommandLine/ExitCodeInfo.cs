namespace Devart.Shell.Core.CommandLine
{
	/// <summary>
	/// An exit code a command may end with and what it means, for the command's help.
	/// </summary>
	public class ExitCodeInfo
	{
		public ExitCodeInfo(int code, string description)
		{
			Code = code;
			Description = description;
		}

		public int Code { get; private set; }

		public string Description { get; private set; }
	}
}

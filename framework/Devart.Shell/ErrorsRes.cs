/*
 * Error format strings: {0} is the disallowed characters in the first, and the option name in the
 * other two.
 */
namespace Devart.Shell
{
	/// <summary>
	/// The texts of common errors.
	/// </summary>
	public static class ErrorsRes
	{
		public static string InvalidFolderName { get { return "The folder name must not hold these characters: {0}"; } }

		public static string CmdLineUnknownSwitch { get { return "The value of the option '{0}' is not valid."; } }

		public static string CmdLineInvalidSwitch { get { return "The value of the option '{0}' is missing or not valid."; } }
	}
}

/*
 * Fixed English texts for the command-line host and the shell's menus, returned as literals; the
 * {n} slots are filled by string.Format.
 */
namespace Devart.Shell
{
	/// <summary>
	/// The shell's texts (plain resources of the command-line host and the providers' help).
	/// </summary>
	public static class ShellSR
	{
		/// <summary>
		/// Captions of the exit codes, one for each way a command-line run can end.
		/// </summary>
		public static string ErrorCodesSuccess { get { return "Success"; } }

		public static string ErrorCodesFailed { get { return "The operation failed"; } }

		public static string ErrorCodesUnhandledException { get { return "Unhandled error"; } }

		public static string ErrorCodesCtrlBreak { get { return "Stopped by the user (Ctrl+C)"; } }

		public static string ErrorCodesUsageError { get { return "Command-line usage error"; } }

		public static string ErrorCodesIllegalArgumentDuplication { get { return "An option is given more than once"; } }

		public static string ErrorCodesTrialExpired { get { return "The trial period has expired"; } }

		/// <summary>
		/// In the CmdLine error texts, {0} is the option, argument or command the user gave.
		/// </summary>
		public static string CmdLineUnknownSwitch { get { return "Unknown option '{0}'."; } }

		public static string CmdLineMissingSwitch { get { return "The option '{0}' is required."; } }

		public static string CmdLineInvalidArgument { get { return "Invalid argument '{0}': options start with '/'."; } }

		public static string CmdLineArgumentDuplication { get { return "The option '{0}' is given more than once."; } }

		/// <summary>
		/// {1} is the text put before " /?" in the hint.
		/// </summary>
		public static string CmdLineUnknownCommand { get { return "Unknown command '{0}'. Run '{1} /?' for the list of commands."; } }

		/// <summary>
		/// {0} is placed before the command pattern; in CmdLineCommandUsage, {1} is the command
		/// name, which the text prefixes with '/'.
		/// </summary>
		public static string CmdLineUsage { get { return "Usage: {0} /<command> [/<option>[:<value>] ...]"; } }

		public static string CmdLineCommandUsage { get { return "Usage: {0} /{1} [/<option>[:<value>] ...]"; } }

		/// <summary>
		/// The seven leading spaces line this row up under the text that follows "Usage: ".
		/// </summary>
		public static string CmdLineUsageHelp { get { return "       {0} /<command> /?   shows the options of a command"; } }

		public static string CmdLineCommands { get { return "Commands:"; } }

		public static string CmdLineNoCommands { get { return "No commands are available."; } }

		public static string CmdLineArguments { get { return "Arguments:"; } }

		public static string CmdLineOptions { get { return "Options:"; } }

		public static string CmdLineExitCodes { get { return "Exit codes:"; } }

		public static string CmdLineSamples { get { return "Samples:"; } }

		/// <summary>
		/// '&amp;' marks the next letter as the menu access key, which is shown underlined.
		/// </summary>
		public static string FileMenu { get { return "&File"; } }

		public static string ExitMenu { get { return "E&xit"; } }

		public static string OpenMenu { get { return "&Open..."; } }

		public static string SaveMenu { get { return "&Save"; } }

		public static string SaveAsMenu { get { return "Save &As..."; } }

		public static string CloseMenu { get { return "&Close"; } }

		public static string ViewMenu { get { return "&View"; } }

		public static string DocumentsFilter { get { return "Documents"; } }

		/// <summary>
		/// A description|pattern pair in FileDialog filter format.
		/// </summary>
		public static string AllFilesFilter { get { return "All files (*.*)|*.*"; } }

		public static string ToolsMenu { get { return "&Tools"; } }

		public static string OptionsMenu { get { return "&Options..."; } }

		public static string OptionsDialogCaption { get { return "Options"; } }

		public static string OutputWindowCaption { get { return "Output"; } }

		public static string OutputGeneralPane { get { return "General"; } }

		public static string ErrorListCaption { get { return "Error List"; } }

		public static string ErrorListCategoryColumn { get { return "Category"; } }

		public static string ErrorListDescriptionColumn { get { return "Description"; } }

		public static string ErrorListFileColumn { get { return "File"; } }

		public static string ErrorListLineColumn { get { return "Line"; } }

		public static string OkButton { get { return "OK"; } }

		public static string CancelButton { get { return "Cancel"; } }

		public static string ResetButton { get { return "Reset Page Defaults"; } }

		public static string YesButton { get { return "&Yes"; } }

		public static string OpenFileDialogCaption { get { return "Open"; } }

		public static string NoButton { get { return "&No"; } }

		/// <summary>
		/// {0} is the moniker that no factory accepted.
		/// </summary>
		public static string NoDocumentFactory { get { return "No document factory makes the document '{0}'."; } }

		public static string OptionsForm_ProviderCategories { get { return "Connection Categories"; } }

		public static string EditMenu { get { return "&Edit"; } }

		public static string CopyCommand { get { return "&Copy"; } }

		public static string CopyCommandToolTip { get { return "Copy the selection to the clipboard"; } }

		public static string SelectAllCommand { get { return "Select &All"; } }

		public static string SelectAllCommandToolTip { get { return "Select all"; } }
	}
}

/*
 * Fixed English texts for the schema tools commands and the Execute Script wizard, each returned
 * as a literal.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the schema tools (Generate Scripts, Execute Script).
	/// </summary>
	public static class SchemaToolsSR
	{
		/// <summary>
		/// The database choice that keeps the database the script itself names.
		/// </summary>
		public static string AsInScript { get { return "<as in script>"; } }

		public static string GenerateScriptsCommandText { get { return "Generate Scripts..."; } }

		public static string GenerateScriptsCommandToolTip { get { return "Writes the objects and data of the database to a script file"; } }

		public static string GenerateScriptAsCommandText { get { return "Generate Script As"; } }

		public static string GenerateScriptAsCommandToolTip { get { return "Puts the script of the selected object on the clipboard"; } }

		/// <summary>
		/// ExecuteScriptModule uses this text and the tooltip below when it registers its command.
		/// </summary>
		public static string ExecuteScriptCommandText { get { return "Execute Script..."; } }

		public static string ExecuteScriptCommandToolTip { get { return "Runs a SQL script file on a database"; } }

		public static string ExecuteScriptWizardCaption { get { return "Execute Script"; } }

		public static string ExecuteScriptConnectionPageCaption { get { return "Connection"; } }

		public static string ExecuteScriptConnectionPageDescription { get { return "Choose the script file and the database it runs in."; } }

		/// <summary>
		/// The connection page places these three labels in its left column.
		/// </summary>
		public static string ExecuteScriptConnection { get { return "Connection:"; } }

		public static string ExecuteScriptFile { get { return "Script file:"; } }

		public static string ExecuteScriptDatabase { get { return "Database:"; } }

		/// <summary>
		/// The {0} placeholder takes the number of batches.
		/// </summary>
		public static string ExecuteScriptDone { get { return "The script ran: {0} batch(es)."; } }
	}
}

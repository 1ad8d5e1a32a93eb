/*
 * Fixed English texts for the database tools' shared screens, each returned by a property.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the database tools' common screens.
	/// </summary>
	public static class DbStringsRes
	{
		public static string DataOption_InsertCommitAfter { get { return "Commit after (rows)"; } }

		/// <summary>
		/// {0} takes the row count through string formatting.
		/// </summary>
		public static string DataOption_InsertCommit { get { return "Commit after every {0} rows"; } }

		public static string FinishPage_Description { get { return "The result of the operation."; } }

		/// <summary>
		/// Caption and pattern pairs separated by |, in the form file dialog filters take.
		/// </summary>
		public static string SqlFileFilter { get { return "SQL files (*.sql)|*.sql|All files (*.*)|*.*"; } }

		public static string SecurityManager { get { return "Security Manager"; } }

		public static string UserDetails { get { return "User details for"; } }

		public static string ObjectsNumber { get { return "Number of objects"; } }

		public static string ConfirmDeleteObjects { get { return "Are you sure you want to delete the selected objects?"; } }

		public static string AbortWizard { get { return "Are you sure you want to cancel the wizard?"; } }
	}
}

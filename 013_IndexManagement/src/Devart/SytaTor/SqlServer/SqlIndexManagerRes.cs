/*
 * Supplies the captions, tooltips and labels of the Index Manager view and of its options control
 * and form as fixed English strings. Each property returns a literal from its getter instead of
 * looking it up in resources, so the current UI culture never changes what it returns. Each
 * property name is made of the form or control, then the control name, then the property the text
 * is for, as in IndexManagerView_btRefresh_ToolTip.
 */
namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the Index Manager's forms and controls.
	/// </summary>
	internal static class SqlIndexManagerRes
	{
		/// <summary>
		/// Every getter returns a literal, so reading a text allocates nothing and cannot fail.
		/// </summary>
		public static string IndexManagerView_btExportToCsv_Text { get { return "Export to CSV"; } }

		public static string IndexManagerView_btExportToCsv_ToolTip { get { return "Export the indexes to a CSV file"; } }

		public static string IndexManagerView_btFix_Text { get { return "Fix"; } }

		public static string IndexManagerView_btFix_ToolTip { get { return "Fix the checked indexes"; } }

		public static string IndexManagerView_btOptions_Text { get { return "Options"; } }

		public static string IndexManagerView_btOptions_ToolTip { get { return "Index Manager options"; } }

		public static string IndexManagerView_btRefresh_Text { get { return "Refresh"; } }

		public static string IndexManagerView_btRefresh_ToolTip { get { return "Analyze the index fragmentation again"; } }

		public static string IndexManagerView_btScriptChanges_ToolTip { get { return "Script the fixes of the checked indexes"; } }

		/// <summary>
		/// This is a composite format string with two placeholders, and string.Format with fewer
		/// than two arguments throws FormatException; formatting with 3 and 10 gives "Fix all
		/// (3/10)".
		/// </summary>
		public static string IndexManagerView_chkIncludeAllAction_Properties_Caption { get { return "Fix all ({0}/{1})"; } }

		public static string IndexManagerView_lbNoActionRequired_Text { get { return "No action required"; } }

		public static string IndexManagerView_lbNoFragmentedIndexesFound_Text { get { return "No fragmented indexes were found."; } }

		public static string IndexManagerView_lbSelectConnectionAndDatabase_Text { get { return "Select a connection and a database to analyze."; } }

		public static string IndexManagerView_pbtExportAll_Caption { get { return "Export all"; } }

		public static string IndexManagerView_pbtExportAll_Hint { get { return "Export all indexes"; } }

		public static string IndexManagerView_pbtExportSelected_Caption { get { return "Export checked"; } }

		public static string IndexManagerView_pbtExportSelected_Hint { get { return "Export the checked indexes"; } }

		/// <summary>
		/// None of these texts has a placeholder except the Fix all caption above, so they can be
		/// shown as they are returned.
		/// </summary>
		public static string SqlIndexManagerOptionsControl_chkOnline_Properties_Caption { get { return "Rebuild online where possible"; } }

		public static string SqlIndexManagerOptionsControl_chkSortInTempdb_Properties_Caption { get { return "Sort in tempdb"; } }

		public static string SqlIndexManagerOptionsControl_lbFragmentation_Text { get { return "Index fragmentation"; } }

		public static string SqlIndexManagerOptionsControl_lbIndexRebuild_Text { get { return "Index rebuild"; } }

		public static string SqlIndexManagerOptionsControl_lbMinimumIndexSizePages_Text { get { return "pages"; } }

		public static string SqlIndexManagerOptionsControl_lbMinimumIndexSize_Text { get { return "Minimum index size:"; } }

		/// <summary>
		/// This text equals the reorganize threshold text but is kept under its own name, so either
		/// one can change without the other.
		/// </summary>
		public static string SqlIndexManagerOptionsControl_lbRebuildThresholdFragmentation_Text { get { return "% fragmentation"; } }

		public static string SqlIndexManagerOptionsControl_lbRebuildThreshold_Text { get { return "Rebuild threshold:"; } }

		public static string SqlIndexManagerOptionsControl_lbReorganizeThresholdFragmentation_Text { get { return "% fragmentation"; } }

		public static string SqlIndexManagerOptionsControl_lbReorganizeThreshold_Text { get { return "Reorganize threshold:"; } }

		public static string SqlIndexManagerOptionsForm_btCancel_Text { get { return "Cancel"; } }

		public static string SqlIndexManagerOptionsForm_btOk_Text { get { return "OK"; } }

		public static string SqlIndexManagerOptionsForm_btRestoreDefaults_Text { get { return "Restore Defaults"; } }

		/// <summary>
		/// The ellipsis is part of the returned text.
		/// </summary>
		public static string SqlIndexManagerOptionsForm_btnSaveCommandLine_Text { get { return "Save Command Line..."; } }

		public static string SqlIndexManagerOptionsForm_this_Text { get { return "Index Manager Options"; } }
	}
}

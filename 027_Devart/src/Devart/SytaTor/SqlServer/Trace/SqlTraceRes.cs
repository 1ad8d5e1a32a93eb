/*
 * Holds the fixed English captions, tool tips and hints of the profiler's Columns, Events and
 * General views and of its profiler control. Each is a static get-only property, named
 * view_control_property, that returns a string literal. Nothing here formats or changes the text,
 * so every read gives the same string.
 */
namespace Devart.SytaTor.SqlServer.Trace
{
	/// <summary>
	/// Captions of the events profiler's wizard pages and document window.
	/// </summary>
	internal static class SqlTraceRes
	{
		/// <summary>
		/// The Columns and Events views each have their own reset caption with the same words, so
		/// editing one leaves the other unchanged.
		/// </summary>
		public static string ColumnsView_btnResetToDefault_Text { get { return "Reset to Default"; } }
		public static string ColumnsView_filterControl_ToolTip { get { return "Type to filter the event fields"; } }
		public static string ColumnsView_groupControl_Text { get { return "Select the columns to show in the trace window"; } }
		public static string EventsView_bar_Text { get { return "Events"; } }
		public static string EventsView_barButtonItemCollapseAll_Hint { get { return "Collapse All"; } }
		public static string EventsView_barButtonItemExpandAll_Hint { get { return "Expand All"; } }
		public static string EventsView_barCheckItemShowAll_Caption { get { return "Show only selected events"; } }
		public static string EventsView_btnResetToDefault_Text { get { return "Reset to Default"; } }
		public static string EventsView_filterControl_ToolTip { get { return "Type to filter the events"; } }
		public static string EventsView_groupControl_Text { get { return "Select the events to trace"; } }
		public static string GeneralView_checkEditFileRollover_Properties_Caption { get { return "Enable file rollover"; } }
		/// <summary>
		/// Several General view captions end in a colon; the colon belongs to the string itself, so
		/// new text has to supply its own.
		/// </summary>
		public static string GeneralView_checkEditStopTraceAt_Properties_Caption { get { return "Stop trace at:"; } }
		public static string GeneralView_checkEditUseTemplate_Properties_Caption { get { return "Use a template:"; } }
		public static string GeneralView_checkEditWriteFile_Properties_Caption { get { return "Save to file:"; } }
		public static string GeneralView_gbSettings_Text { get { return "Settings"; } }
		public static string GeneralView_gbTraceFileSettings_Text { get { return "Trace file"; } }
		public static string GeneralView_labelControlMaxFileSize_Text { get { return "Maximum file size:"; } }
		public static string GeneralView_labelControlMaxFiles_Text { get { return "Maximum number of files:"; } }
		/// <summary>
		/// Only the unit: no number is part of this string.
		/// </summary>
		public static string GeneralView_labelControlMb_Text { get { return "MB"; } }
		public static string ProfilerControl_lbWatermark_Text { get { return "Select an event to see its statement"; } }
	}
}

namespace Devart.SytaTor
{
	/// <summary>
	/// The texts of the database provider's tools.
	/// </summary>
	public static class ProviderSR
	{
		public static string SecurityManagerDetailsFor { get { return "Security details for"; } }

		/// <summary>
		/// The profiler's log line when it frees a statement's cached plan ({0}: the plan handle).
		/// </summary>
		public static string ProfilerFreePlanCacheLog { get { return "Freeing the cached plan {0}"; } }

		public static string SaveExecutionPlanCmdText { get { return "Save Execution Plan As..."; } }

		public static string ExportToImageCmdText { get { return "Export to Image..."; } }

		public static string PrintCmdText { get { return "Print..."; } }

		public static string ProfileQueryCmdText { get { return "Profile Query"; } }

		/// <summary>
		/// The SQL Server part of the results control's hint.
		/// </summary>
		public static string InfoPanelText { get { return "The plan diagram shows each operator with its share of the statement's estimated cost; point at an operator for its properties."; } }
	}
}

using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The data comparison options that source control sets.
	/// </summary>
	public class DataComparisonOptions : OptionGroup, IDataComparisonOptions
	{
		public bool BackupDatabase { get; set; }

		/// <summary>
		/// Foreign keys are disabled while rows are written, so they load in any order.
		/// </summary>
		public bool DisableForeignKeys { get; set; }

		/// <summary>
		/// DML triggers are disabled while rows are written.
		/// </summary>
		public bool DisableDmlTriggers { get; set; }

		public bool RestoreForeignKeyAsIs { get; set; }

		public bool CompareClrTypesAsBinary { get; set; }

		public bool IgnoreTemporalTableSysColumns { get; set; }

		public bool IgnoreTimestampColumns { get; set; }
	}
}

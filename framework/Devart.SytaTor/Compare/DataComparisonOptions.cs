using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The data comparison options that source control sets and the data comparison wizard
	/// edits.
	/// </summary>
	public class DataComparisonOptions : OptionGroup, IDataComparisonOptions
	{
		// Options of source control's data scripts: set by its options, not shown on the comparison page.

		[Browsable(false)]
		public bool BackupDatabase { get; set; }

		/// <summary>
		/// Foreign keys are disabled while rows are written, so they load in any order.
		/// </summary>
		[Browsable(false)]
		public bool DisableForeignKeys { get; set; }

		/// <summary>
		/// DML triggers are disabled while rows are written.
		/// </summary>
		[Browsable(false)]
		public bool DisableDmlTriggers { get; set; }

		[Browsable(false)]
		public bool RestoreForeignKeyAsIs { get; set; }

		public bool CompareClrTypesAsBinary { get; set; }

		public bool IgnoreTemporalTableSysColumns { get; set; }

		public bool IgnoreTimestampColumns { get; set; }

		[DefaultValue(true)]
		public bool CompareTables { get; set; }

		public bool CompareViews { get; set; }

		public bool CompareColumnStoreTables { get; set; }

		public bool CompareMemoryOptimizedTables { get; set; }

		public bool CompareTemporalHistoryTable { get; set; }

		public bool IgnoreIdentityColumns { get; set; }

		public bool IgnoreRowguidColumns { get; set; }

		public bool IgnoreComputedColumns { get; set; }

		public bool IgnoreCase { get; set; }

		public bool IgnoreWhiteSpace { get; set; }

		public bool RoundFloatTypes { get; set; }

		public bool IsIgnoreTime { get; set; }
	}
}

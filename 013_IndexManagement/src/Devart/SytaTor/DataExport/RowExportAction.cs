namespace Devart.SytaTor.DataExport
{
	/// <summary>
	/// What an export does after its RowExporting event.
	/// </summary>
	internal enum RowExportAction
	{
		/// <summary>
		/// The row is written and the export goes on.
		/// </summary>
		Continue,
		/// <summary>
		/// The export stops before the row; the rows written so far stay.
		/// </summary>
		Cancel,
		Abort = Cancel
	}
}

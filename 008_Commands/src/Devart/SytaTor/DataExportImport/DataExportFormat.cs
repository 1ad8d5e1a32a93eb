namespace Devart.SytaTor.DataExportImport
{
	/// <summary>
	/// The file formats the data export writes.
	/// </summary>
	public enum DataExportFormat
	{
		/// <summary>
		/// Comma-separated values: a header line of column names, then one line per row.
		/// </summary>
		Csv,

		/// <summary>
		/// An XML document: one "row" element per row, one element per non-NULL column.
		/// </summary>
		Xml
	}
}

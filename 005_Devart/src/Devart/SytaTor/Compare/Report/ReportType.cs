using System;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The formats of a comparison report.
	/// </summary>
	[Flags]
	public enum ReportType
	{
		None = 0,

		Html = 1,

		/// <summary>
		/// A sheet Excel opens (an HTML table saved as .xls).
		/// </summary>
		Xls = 2,

		Xml = 4,

		/// <summary>
		/// An Excel XML spreadsheet (SpreadsheetML).
		/// </summary>
		XmlForExcel = 8,

		/// <summary>
		/// Comma-separated values.
		/// </summary>
		CSV = 16,

		HTML = Html,
		XLS = Xls
	}
}

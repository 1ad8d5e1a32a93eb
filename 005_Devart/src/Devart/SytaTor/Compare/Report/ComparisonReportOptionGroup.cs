namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The settings of a comparison report: the formats offered and the one chosen, and the file.
	/// </summary>
	public class ComparisonReportOptionGroup
	{
		public ComparisonReportOptionGroup()
		{
			EnabledReports = ReportType.Html | ReportType.Xls | ReportType.Xml | ReportType.XmlForExcel;
			ReportType = ReportType.Html;
		}

		/// <summary>
		/// The formats offered.
		/// </summary>
		public ReportType EnabledReports { get; set; }

		/// <summary>
		/// The format chosen.
		/// </summary>
		public ReportType ReportType { get; set; }

		/// <summary>
		/// The file the report is written to.
		/// </summary>
		public string FileName { get; set; }
	}
}

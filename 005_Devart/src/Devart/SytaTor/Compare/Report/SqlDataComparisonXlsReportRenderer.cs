using System.IO;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The Excel report of a SQL Server data comparison: a sheet (an HTML table in Excel's
	/// namespace) with a row for each compared row.
	/// </summary>
	public class SqlDataComparisonXlsReportRenderer : DataComparisonReportRenderer
	{
		public SqlDataComparisonXlsReportRenderer(ComparisonReportOptionGroup reportOption, DataComparison comparison, IDataSerializer dataSerializer, IDmlGenerator dmlGenerator)
			: base(reportOption, comparison, dataSerializer, dmlGenerator)
		{
		}

		protected override void Write(TextWriter writer)
		{
			WriteXlsSheet(writer);
		}
	}
}

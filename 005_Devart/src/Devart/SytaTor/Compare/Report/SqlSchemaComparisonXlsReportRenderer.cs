using System.IO;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The Excel report of a SQL Server schema comparison: a sheet (an HTML table in Excel's
	/// namespace) with a row for each pair.
	/// </summary>
	public class SqlSchemaComparisonXlsReportRenderer : SchemaComparisonReportRenderer
	{
		public SqlSchemaComparisonXlsReportRenderer(ComparisonReportOptionGroup reportOption, SchemaComparison comparison)
			: base(reportOption, comparison)
		{
		}

		protected override void Write(TextWriter writer)
		{
			WriteXlsSheet(writer);
		}
	}
}

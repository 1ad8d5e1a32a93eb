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
			writer.WriteLine("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"><head><meta charset=\"utf-8\"></head><body><table>");
			writer.Write("<tr>");
			foreach (string caption in Captions)
			{
				writer.Write("<td><b>" + Html(caption) + "</b></td>");
			}
			writer.WriteLine("</tr>");
			foreach (string[] row in GetRows())
			{
				writer.Write("<tr>");
				foreach (string cell in row)
				{
					writer.Write("<td>" + Html(cell) + "</td>");
				}
				writer.WriteLine("</tr>");
			}
			writer.WriteLine("</table></body></html>");
		}
	}
}

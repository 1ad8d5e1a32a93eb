using System.IO;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The HTML report of a SQL Server data comparison: the two sides and a table of the rows.
	/// </summary>
	public class SqlDataComparisonHtmlReportRenderer : DataComparisonReportRenderer
	{
		public SqlDataComparisonHtmlReportRenderer(ComparisonReportOptionGroup reportOption, DataComparison comparison, IDataSerializer dataSerializer, IDmlGenerator dmlGenerator)
			: base(reportOption, comparison, dataSerializer, dmlGenerator)
		{
		}

		protected override void Write(TextWriter writer)
		{
			writer.WriteLine("<!DOCTYPE html>");
			writer.WriteLine("<html><head><meta charset=\"utf-8\"><title>Data Comparison Report</title></head><body>");
			writer.WriteLine("<h1>Data Comparison Report</h1>");
			writer.WriteLine("<p>Source: " + Html(SourceName) + "<br>Target: " + Html(TargetName) + "</p>");
			writer.Write("<table border=\"1\"><tr>");
			foreach (string caption in Captions)
			{
				writer.Write("<th>" + Html(caption) + "</th>");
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

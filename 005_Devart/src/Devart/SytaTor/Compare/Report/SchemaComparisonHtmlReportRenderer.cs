using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The HTML report of a schema comparison: the two sides, a table of the pairs and, when a
	/// synchronization is given, its script.
	/// </summary>
	public class SchemaComparisonHtmlReportRenderer : SchemaComparisonReportRenderer
	{
		private readonly SchemaSynchronization synchronization;

		public SchemaComparisonHtmlReportRenderer(ComparisonReportOptionGroup reportOption, SchemaComparison comparison, SchemaSynchronization synchronization, IIocContainer container)
			: base(reportOption, comparison)
		{
			this.synchronization = synchronization;
		}

		protected override void Write(TextWriter writer)
		{
			writer.WriteLine("<!DOCTYPE html>");
			writer.WriteLine("<html><head><meta charset=\"utf-8\"><title>Schema Comparison Report</title></head><body>");
			writer.WriteLine("<h1>Schema Comparison Report</h1>");
			writer.WriteLine("<p>Source: " + Html(SourceName) + "<br>Target: " + Html(TargetName) + "</p>");
			writer.WriteLine("<table border=\"1\"><tr>");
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
			writer.WriteLine("</table>");
			if (synchronization != null && synchronization.Objects != null)
			{
				writer.WriteLine("<h2>Synchronization script</h2><pre>" + Html(synchronization.GetScript()) + "</pre>");
			}
			writer.WriteLine("</body></html>");
		}
	}
}

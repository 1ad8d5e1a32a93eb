using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The rows of a comparison report (the captions, then a row for each pair) and the names of
	/// its two sides; a format writes them out.
	/// </summary>
	/// <typeparam name="TComparison">The type of the comparison.</typeparam>
	/// <typeparam name="TComparisonObject">The type of its pairs.</typeparam>
	public abstract class ComparisonReportRenderer<TComparison, TComparisonObject> : IReportRenderer
		where TComparison : DatabaseComparison<TComparisonObject>
		where TComparisonObject : class, IComparisonObject
	{
		protected ComparisonReportRenderer(ComparisonReportOptionGroup reportOption, TComparison comparison, string[] captions)
		{
			ReportOption = reportOption;
			Comparison = comparison;
			Captions = captions;
		}

		protected ComparisonReportOptionGroup ReportOption { get; private set; }

		protected TComparison Comparison { get; private set; }

		/// <summary>
		/// The column captions of the rows.
		/// </summary>
		protected string[] Captions { get; private set; }

		/// <summary>
		/// A row for each pair of the comparison's result.
		/// </summary>
		protected abstract IEnumerable<string[]> GetRows();

		/// <summary>
		/// The names of the two sides.
		/// </summary>
		protected string SourceName
		{
			get { return UI.ComparisonControlTopPanel<TComparisonObject>.Describe(Comparison.SourceProvider); }
		}

		protected string TargetName
		{
			get { return UI.ComparisonControlTopPanel<TComparisonObject>.Describe(Comparison.TargetProvider); }
		}

		public void Render(string fileName)
		{
			using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
			{
				Write(writer);
			}
		}

		protected abstract void Write(TextWriter writer);

		protected static string Html(string text)
		{
			return System.Net.WebUtility.HtmlEncode(text ?? string.Empty);
		}

		/// <summary>
		/// Writes the start of an HTML page (the title, the two sides) and a table of the rows; the
		/// caller ends the table and the page.
		/// </summary>
		protected void WriteHtmlTable(TextWriter writer, string title)
		{
			writer.WriteLine("<!DOCTYPE html>");
			writer.WriteLine("<html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body>");
			writer.WriteLine("<h1>" + title + "</h1>");
			writer.WriteLine("<p>Source: " + Html(SourceName) + "<br>Target: " + Html(TargetName) + "</p>");
			writer.Write("<table border=\"1\">");
			WriteTableRows(writer, "<th>{0}</th>");
		}

		/// <summary>
		/// Writes an Excel sheet: an HTML table in Excel's namespace with the captions in bold and a
		/// row for each pair.
		/// </summary>
		protected void WriteXlsSheet(TextWriter writer)
		{
			writer.WriteLine("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"><head><meta charset=\"utf-8\"></head><body><table>");
			WriteTableRows(writer, "<td><b>{0}</b></td>");
			writer.WriteLine("</table></body></html>");
		}

		/// <summary>
		/// Writes the captions (each cell as captionCell formats it) and the rows as table rows.
		/// </summary>
		private void WriteTableRows(TextWriter writer, string captionCell)
		{
			writer.Write("<tr>");
			foreach (string caption in Captions)
			{
				writer.Write(string.Format(captionCell, Html(caption)));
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
		}
	}
}

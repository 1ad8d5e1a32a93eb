/*
 * Writes a schema comparison report as a SpreadsheetML workbook: a Workbook holding one Worksheet
 * named "Schema Comparison" with one Table. The table's first row holds Captions, and each further
 * row holds one entry of GetRows. Every cell is written as a Data element of type String, so
 * numbers stay text.
 */
using System.IO;
using System.Xml;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The Excel XML (SpreadsheetML) report of a SQL Server schema comparison: one worksheet with
	/// a row for each pair.
	/// </summary>
	public class SqlSchemaComparisonXmlForExcelReportRenderer : SchemaComparisonReportRenderer
	{
		private const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";

		public SqlSchemaComparisonXmlForExcelReportRenderer(ComparisonReportOptionGroup reportOption, SchemaComparison comparison)
			: base(reportOption, comparison)
		{
		}

		protected override void Write(TextWriter textWriter)
		{
			using (XmlWriter writer = XmlWriter.Create(textWriter, new XmlWriterSettings { Indent = true }))
			{
				writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				writer.WriteStartElement("Workbook", SpreadsheetNamespace);
				// This declares the ss prefix for the same namespace, so the Name and Type
				// attributes below are written as ss:Name and ss:Type.
				writer.WriteAttributeString("xmlns", "ss", null, SpreadsheetNamespace);
				writer.WriteStartElement("Worksheet", SpreadsheetNamespace);
				writer.WriteAttributeString("Name", SpreadsheetNamespace, "Schema Comparison");
				writer.WriteStartElement("Table", SpreadsheetNamespace);
				WriteRow(writer, Captions);
				foreach (string[] row in GetRows())
				{
					WriteRow(writer, row);
				}
				// The three end calls close Table, Worksheet and Workbook in that order. Disposing
				// the writer flushes it, and because CloseOutput is left at its default,
				// textWriter stays open for the caller.
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}

		private static void WriteRow(XmlWriter writer, string[] cells)
		{
			writer.WriteStartElement("Row", SpreadsheetNamespace);
			foreach (string cell in cells)
			{
				writer.WriteStartElement("Cell", SpreadsheetNamespace);
				writer.WriteStartElement("Data", SpreadsheetNamespace);
				writer.WriteAttributeString("Type", SpreadsheetNamespace, "String");
				writer.WriteString(cell);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}

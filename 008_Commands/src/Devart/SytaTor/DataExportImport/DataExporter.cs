using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Devart.SytaTor.DataExportImport
{
	/// <summary>
	/// Writes the rows of a reader to a text file in a DataExportFormat. The data export command
	/// line and the export wizard share it; the wizard sets GetTotalRowsCountFunction so that the
	/// progress knows how many rows a source (a DataTable, an IDbTable) holds.
	/// </summary>
	public class DataExporter
	{
		/// <summary>
		/// Gives the number of rows of a source, or null when it is not known.
		/// </summary>
		public Func<object, long?> GetTotalRowsCountFunction { get; set; }

		/// <summary>
		/// The number of rows of the source, or null when it is not known (no function set, or the
		/// function cannot tell).
		/// </summary>
		public long? GetTotalRowsCount(object source)
		{
			return GetTotalRowsCountFunction != null ? GetTotalRowsCountFunction(source) : null;
		}

		/// <summary>
		/// Writes every row of the reader and returns the number of rows written; rowExported, when
		/// given, is called with the count after each row.
		/// </summary>
		public long Export(IDataReader reader, TextWriter writer, DataExportFormat format, Action<long> rowExported)
		{
			switch (format)
			{
				case DataExportFormat.Csv:
					return ExportCsv(reader, writer, rowExported);
				case DataExportFormat.Xml:
					return ExportXml(reader, writer, rowExported);
				default:
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Not supported export format {0}", format));
			}
		}

		/// <summary>
		/// The format a file name's extension implies (".xml" is Xml, anything else Csv).
		/// </summary>
		public static DataExportFormat GetFormatByFileName(string fileName)
		{
			return string.Equals(Path.GetExtension(fileName), ".xml", StringComparison.OrdinalIgnoreCase) ? DataExportFormat.Xml : DataExportFormat.Csv;
		}

		private static long ExportCsv(IDataReader reader, TextWriter writer, Action<long> rowExported)
		{
			string[] cells = new string[reader.FieldCount];
			for (int i = 0; i < reader.FieldCount; i++)
			{
				cells[i] = QuoteCsv(reader.GetName(i), false);
			}
			writer.WriteLine(string.Join(",", cells));
			long count = 0;
			while (reader.Read())
			{
				for (int i = 0; i < reader.FieldCount; i++)
				{
					// NULL is an empty cell, an empty string a quoted one, so the import tells them apart.
					cells[i] = reader.IsDBNull(i) ? string.Empty : QuoteCsv(FormatValue(reader.GetValue(i)), true);
				}
				writer.WriteLine(string.Join(",", cells));
				count++;
				rowExported?.Invoke(count);
			}
			return count;
		}

		private static long ExportXml(IDataReader reader, TextWriter writer, Action<long> rowExported)
		{
			long count = 0;
			using (XmlWriter xml = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true, CloseOutput = false }))
			{
				xml.WriteStartElement("rows");
				while (reader.Read())
				{
					xml.WriteStartElement("row");
					for (int i = 0; i < reader.FieldCount; i++)
					{
						if (!reader.IsDBNull(i))
						{
							xml.WriteElementString(XmlConvert.EncodeLocalName(reader.GetName(i)), FormatValue(reader.GetValue(i)));
						}
					}
					xml.WriteEndElement();
					count++;
					rowExported?.Invoke(count);
				}
				xml.WriteEndElement();
			}
			writer.WriteLine();
			return count;
		}

		/// <summary>
		/// Culture-independent text of a value: dates as yyyy-MM-dd HH:mm:ss, binary as 0x hex.
		/// </summary>
		private static string FormatValue(object value)
		{
			if (value is DateTime)
			{
				DateTime date = (DateTime)value;
				return date.ToString(date.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
			}
			byte[] bytes = value as byte[];
			if (bytes != null)
			{
				StringBuilder hex = new StringBuilder("0x", bytes.Length * 2 + 2);
				foreach (byte b in bytes)
				{
					hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
				}
				return hex.ToString();
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static string QuoteCsv(string text, bool quoteEmpty)
		{
			if (text.Length == 0)
			{
				return quoteEmpty ? "\"\"" : text;
			}
			if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 && text.Trim().Length == text.Length)
			{
				return text;
			}
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}
	}
}

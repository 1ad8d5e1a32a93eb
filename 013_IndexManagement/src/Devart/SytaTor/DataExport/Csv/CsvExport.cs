using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor.DataExport.Csv
{
	/// <summary>
	/// Writes a data table to a CSV stream (UTF-8): a line of the column names, then one line per
	/// row. Values are separated by commas; a value holding a comma, a quote or a line break is
	/// quoted, its quotes doubled. Numbers and dates are written in the invariant culture.
	/// RowExporting is raised before each row and may stop the export.
	/// </summary>
	internal class CsvExport
	{
		private const char Separator = ',';

		private readonly IIocContainer container;

		/// <param name="container">The container of the provider whose data is exported.</param>
		public CsvExport(IIocContainer container)
		{
			this.container = container;
		}

		public DataTable DataSource { get; set; }

		public event EventHandler<RowExportEventArgs> RowExporting;

		/// <summary>
		/// Writes the table to the stream; the stream stays open.
		/// </summary>
		public void Export(Stream stream)
		{
			if (DataSource == null)
			{
				throw new InvalidOperationException("There is no data to export.");
			}
			using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(true), 4096, true))
			{
				writer.WriteLine(string.Join(Separator.ToString(), DataSource.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName))));
				foreach (DataRow row in DataSource.Rows)
				{
					RowExportEventArgs e = new RowExportEventArgs(row);
					RowExporting?.Invoke(this, e);
					if (e.Action == RowExportAction.Cancel)
					{
						break;
					}
					writer.WriteLine(string.Join(Separator.ToString(), row.ItemArray.Select(v => Quote(Format(v)))));
				}
			}
		}

		private static string Format(object value)
		{
			if (value == null || value == DBNull.Value)
			{
				return string.Empty;
			}
			IFormattable formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}

		private static string Quote(string value)
		{
			if (value.IndexOfAny(new[] { Separator, '"', '\r', '\n' }) < 0)
			{
				return value;
			}
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}

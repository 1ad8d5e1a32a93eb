using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Devart.SytaTor.Utils.ConsoleMode
{
	/// <summary>
	/// Draws the rows of a data table on the console as a text table framed with "+", "-" and
	/// "|". Columns names the columns shown (all when it is empty); a Percentage column takes its
	/// share of the console width that the Auto columns leave, and longer text wraps inside it.
	/// </summary>
	internal class ASCIITable
	{
		/// <summary>
		/// The width used when the output has no console window (redirected output).
		/// </summary>
		private const int DefaultWidth = 120;

		private const int MinimumColumnWidth = 5;

		private readonly DataTable table;

		public ASCIITable(DataTable table)
		{
			this.table = table;
			Columns = new List<ASCIIColumn>();
		}

		public List<ASCIIColumn> Columns { get; set; }

		/// <summary>
		/// Writes the table to the console.
		/// </summary>
		public void Draw()
		{
			Draw(Console.Out, GetConsoleWidth());
		}

		/// <summary>
		/// Writes the table to output, at most width characters wide.
		/// </summary>
		public void Draw(TextWriter output, int width)
		{
			List<ASCIIColumn> columns = Columns != null && Columns.Count > 0
				? Columns
				: table.Columns.Cast<DataColumn>().Select(c => new ASCIIColumn(c.ColumnName)).ToList();
			List<string[]> rows = table.Rows.Cast<DataRow>()
				.Select(r => columns.Select(c => Convert.ToString(r[c.Name], System.Globalization.CultureInfo.CurrentCulture)).ToArray())
				.ToList();
			int[] widths = GetWidths(columns, rows, width);

			string separator = "+" + string.Join("+", widths.Select(w => new string('-', w + 2))) + "+";
			output.WriteLine(separator);
			WriteRow(output, columns.Select(c => c.Name).ToArray(), widths);
			output.WriteLine(separator);
			foreach (string[] row in rows)
			{
				WriteRow(output, row, widths);
			}
			output.WriteLine(separator);
		}

		private static int[] GetWidths(List<ASCIIColumn> columns, List<string[]> rows, int width)
		{
			int[] widths = new int[columns.Count];
			for (int i = 0; i < columns.Count; i++)
			{
				widths[i] = Math.Max(columns[i].Name.Length, rows.Count == 0 ? 0 : rows.Max(r => r[i].Length));
			}
			// Each column takes 3 characters of frame ("| " and " "), the row one more ("|").
			int free = width - 1 - 3 * columns.Count - Enumerable.Range(0, columns.Count).Where(i => columns[i].ColumnType == ASCIIColumnType.Auto).Sum(i => widths[i]);
			for (int i = 0; i < columns.Count; i++)
			{
				if (columns[i].ColumnType == ASCIIColumnType.Percentage)
				{
					widths[i] = Math.Max(MinimumColumnWidth, Math.Min(widths[i], free * columns[i].Value / 100));
				}
			}
			return widths;
		}

		/// <summary>
		/// Writes one table row; a value longer than its column goes on over the next lines.
		/// </summary>
		private static void WriteRow(TextWriter output, string[] values, int[] widths)
		{
			List<string>[] cells = values.Select((v, i) => Wrap(v ?? string.Empty, widths[i])).ToArray();
			int lines = cells.Max(c => c.Count);
			for (int line = 0; line < lines; line++)
			{
				StringBuilder text = new StringBuilder("|");
				for (int i = 0; i < cells.Length; i++)
				{
					string part = line < cells[i].Count ? cells[i][line] : string.Empty;
					text.Append(' ').Append(part.PadRight(widths[i])).Append(" |");
				}
				output.WriteLine(text.ToString());
			}
		}

		private static List<string> Wrap(string value, int width)
		{
			List<string> lines = new List<string>();
			string rest = value;
			while (rest.Length > width)
			{
				int cut = rest.LastIndexOf(' ', width);
				if (cut <= 0)
				{
					cut = width;
				}
				lines.Add(rest.Substring(0, cut).TrimEnd());
				rest = rest.Substring(cut).TrimStart();
			}
			lines.Add(rest);
			return lines;
		}

		private static int GetConsoleWidth()
		{
			try
			{
				if (!Console.IsOutputRedirected && Console.WindowWidth > 0)
				{
					return Console.WindowWidth;
				}
			}
			catch (IOException)
			{
			}
			return DefaultWidth;
		}
	}
}

/*
 * Implements the dataimport console command. DoWorkInternal reads and parses the whole CSV file
 * with ReadCsv, then builds one parameterised INSERT from the header line. It locks a connection
 * and executes that statement once per data row, binding cell i to @pi. The lock is released in
 * every case, and the number of completed rows is reported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor.Data;
using Devart.SytaTor.DataExportImport;
using Devart.SytaTor.Utils.ConsoleMode;

namespace Devart.SytaTor.DataImport
{
	/// <summary>
	/// The "dataimport" command: imports the rows of a CSV file (/inputfile; the first line names
	/// the columns) into a table (/table) of the connection (/connection), one INSERT with
	/// parameters per row. An empty cell is NULL, a quoted empty cell ("") an empty string.
	/// </summary>
	public abstract class DataImportCommandLineProvider : ConnectableCommandLineProvider
	{
		private const string TableOption = "table";
		private const string InputFileOption = "inputfile";

		private string table;
		private string inputFile;

		protected DataImportCommandLineProvider()
			: base(Constants.SqlProviderId, true)
		{
			RegShortOptionName("t", TableOption);
			RegShortOptionName("i", InputFileOption);
		}

		public override string OperationDescription
		{
			get { return "Imports the rows of a CSV file into a table."; }
		}

		public override IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType format)
		{
			IDictionary<string, string> options = base.GetOptionsDescription(argument, format);
			options[TableOption] = "The table to import into (/t), e.g. /table:dbo.Orders.";
			options[InputFileOption] = "The CSV file to read (/i); its first line names the columns.";
			return options;
		}

		public override List<ExitCodeInfo> GetExitCodes()
		{
			List<ExitCodeInfo> codes = base.GetExitCodes();
			codes.Add(new ExitCodeInfo(ExitCodeFailed, ShellSR.ErrorCodesFailed));
			codes.Add(new ExitCodeInfo(ExitCodeConnectionFailed, "The connection cannot be opened"));
			return codes;
		}

		public override void ReadOption(string argument, ICommandLineOption option)
		{
			string name = GetOptionLongValue(option.Name);
			if (string.Equals(name, TableOption, StringComparison.OrdinalIgnoreCase))
			{
				table = option.Value;
			}
			else if (string.Equals(name, InputFileOption, StringComparison.OrdinalIgnoreCase))
			{
				inputFile = option.Value;
			}
			else
			{
				base.ReadOption(argument, option);
			}
		}

		protected override string CheckForRequiredOptions(string argName)
		{
			string missing = base.CheckForRequiredOptions(argName);
			if (!string.IsNullOrEmpty(missing))
			{
				return missing;
			}
			if (string.IsNullOrEmpty(table))
			{
				return TableOption;
			}
			if (string.IsNullOrEmpty(inputFile))
			{
				return InputFileOption;
			}
			return null;
		}

		protected override int DoWorkInternal(ICommandLine cmdLine)
		{
			List<string[]> lines;
			try
			{
				// The file is read and parsed before the connection is checked, so a missing or
				// unreadable file fails without touching the database.
				lines = ReadCsv(File.ReadAllText(inputFile, Encoding.UTF8));
			}
			catch (IOException ex)
			{
				throw new CommandLineException(ExitCodeFailed, ex.Message, ex);
			}
			catch (UnauthorizedAccessException ex)
			{
				throw new CommandLineException(ExitCodeFailed, ex.Message, ex);
			}
			if (lines.Count == 0)
			{
				throw new CommandLineException(ExitCodeFailed, string.Format(CultureInfo.CurrentCulture, "The file '{0}' has no header line.", inputFile));
			}
			string[] columns = lines[0];
			// Example: a header id,name gives INSERT INTO <table> (<id>, <name>) VALUES (@p0,
			// @p1), with names quoted by QualifiedName.Quote. An empty header cell is quoted as an
			// empty name.
			string statement = string.Format(CultureInfo.InvariantCulture, "INSERT INTO {0} ({1}) VALUES ({2})",
				QualifiedName.Quote(table),
				string.Join(", ", columns.Select(c => QualifiedName.Quote(c ?? string.Empty))),
				string.Join(", ", columns.Select((c, i) => "@p" + i.ToString(CultureInfo.InvariantCulture))));

			CheckConnection();
			long rows = 0;
			IDbConnectionExtension connection = ConnectionSupport.LockConnection(new LockConnectionContext().SetDatabase(ConnectionSupport));
			try
			{
				// Starts at 1 to skip the header. Row numbers in messages count parsed lines, so
				// skipped blank lines are not counted.
				for (int line = 1; line < lines.Count; line++)
				{
					string[] cells = lines[line];
					// Every row must have exactly as many cells as the header names. The first
					// mismatch stops the import, and the rows before it have already been
					// executed.
					if (cells.Length != columns.Length)
					{
						throw new CommandLineException(ExitCodeFailed, string.Format(CultureInfo.CurrentCulture, "Row {0} of '{1}' has {2} value(s); the header names {3} column(s).", line, inputFile, cells.Length, columns.Length));
					}
					using (IDbCommand command = connection.CreateCommand())
					{
						command.CommandText = statement;
						for (int i = 0; i < cells.Length; i++)
						{
							IDbDataParameter parameter = command.CreateParameter();
							parameter.ParameterName = "@p" + i.ToString(CultureInfo.InvariantCulture);
							// A null cell, which comes from an unquoted empty value, becomes
							// DBNull; a quoted empty value stays an empty string.
							parameter.Value = (object)cells[i] ?? DBNull.Value;
							command.Parameters.Add(parameter);
						}
						command.ExecuteNonQuery();
					}
					rows++;
				}
			}
			catch (DbException ex)
			{
				throw new CommandLineException(ExitCodeFailed, ex.Message, ex);
			}
			finally
			{
				// Runs even when a row fails, so the locked connection is always handed back.
				ConnectionSupport.UnlockConnection(connection);
			}
			WriteMessage(string.Format(CultureInfo.CurrentCulture, "{0} row(s) imported into {1}.", rows, table));
			return ExitCodeSuccess;
		}

		/// <summary>
		/// The lines of CSV text, each a list of cells: an unquoted empty cell is null, a quoted one
		/// keeps its text ("" inside quotes is a quote, line breaks included); blank lines are
		/// skipped.
		/// </summary>
		internal static List<string[]> ReadCsv(string text)
		{
			List<string[]> lines = new List<string[]>();
			List<string> cells = new List<string>();
			StringBuilder cell = new StringBuilder();
			bool quoted = false;
			bool wasQuoted = false;
			int i = 0;
			// The loop runs one step past the end and treats that position as a line break. This
			// flushes the last cell and line when the text has no trailing newline.
			while (i <= text.Length)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (quoted)
				{
					// Inside quotes, a doubled quote is one literal quote and consumes both
					// characters; a single quote closes the quoted part.
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
					{
						cell.Append('"');
						i++;
					}
					else if (c == '"')
					{
						quoted = false;
					}
					else if (i < text.Length)
					{
						cell.Append(c);
					}
					else
					{
						// Reached only at the virtual end-of-text break while a quote is still
						// open.
						throw new FormatException("A quoted value is not closed at the end of the file.");
					}
				}
				else if (c == '"')
				{
					quoted = true;
					wasQuoted = true;
				}
				else if (c == ',' || c == '\n' || c == '\r')
				{
					string value = cell.ToString();
					// Quoted cells keep their text untouched. Unquoted cells are trimmed and
					// become null when nothing is left.
					cells.Add(wasQuoted ? value : (value.Trim().Length == 0 ? null : value.Trim()));
					cell.Clear();
					wasQuoted = false;
					if (c != ',')
					{
						// CRLF counts as one break and does not produce a blank line in between; a
						// lone CR also ends a line.
						if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
						{
							i++;
						}
						// A line holding a single null cell is blank and is dropped. Trace for
						// id,name CRLF 1,"" CRLF 2, CRLF: rows [id, name], [1, ""], [2, null]; the
						// final virtual break yields [null], which is skipped.
						if (cells.Count > 1 || cells[0] != null)
						{
							lines.Add(cells.ToArray());
						}
						cells.Clear();
					}
				}
				else
				{
					cell.Append(c);
				}
				i++;
			}
			return lines;
		}
	}
}

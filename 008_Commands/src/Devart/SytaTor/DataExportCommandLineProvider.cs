/*
 * Implements the dataexport console command. ReadOption stores the table, query, output file and
 * format as the parser hands them over. CheckForRequiredOptions and ValidateCommamdLine then
 * ensure that exactly one source and an output file are given. DoWorkInternal runs the SELECT,
 * passes its reader through DataExporter into the file and reports the row count. Database and
 * file errors leave as a CommandLineException with ExitCodeFailed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor.DataExportImport;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Utils.ConsoleMode;

namespace Devart.SytaTor
{
	/// <summary>
	/// The "dataexport" command: exports the rows of a table (/table) or of a query (/query) of the
	/// connection (/connection) to a file (/outputfile) in a format (/format: csv or xml; by
	/// default the output file's extension decides).
	/// </summary>
	public abstract class DataExportCommandLineProvider : ConnectableCommandLineProvider
	{
		private const string TableOption = "table";
		private const string QueryOption = "query";
		private const string OutputFileOption = "outputfile";
		private const string FormatOption = "format";

		private string table;
		private string query;
		private string outputFile;
		/// <summary>
		/// Null until /format is given; while it is null, the output file's name decides the
		/// format.
		/// </summary>
		private DataExportFormat? format;

		protected DataExportCommandLineProvider()
			: base(Constants.SqlProviderId, true)
		{
			// Registers the short forms, so /t, /q, /o and /f map to the long option names that
			// ReadOption compares.
			RegShortOptionName("t", TableOption);
			RegShortOptionName("q", QueryOption);
			RegShortOptionName("o", OutputFileOption);
			RegShortOptionName("f", FormatOption);
		}

		public override string OperationDescription
		{
			get { return "Exports the rows of a table or a query to a file."; }
		}

		public override IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType format)
		{
			IDictionary<string, string> options = base.GetOptionsDescription(argument, format);
			options[TableOption] = "The table to export (/t), e.g. /table:dbo.Orders.";
			options[QueryOption] = "A query whose rows are exported instead of a table (/q).";
			options[OutputFileOption] = "The file to write (/o).";
			options[FormatOption] = "The file format (/f): csv or xml. By default the output file's extension decides (.xml, else csv).";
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
			// Names are compared after short forms are mapped to long ones, ignoring case, so /T:x
			// and /table:x set the same field. Any other option goes to the base class.
			string name = GetOptionLongValue(option.Name);
			if (string.Equals(name, TableOption, StringComparison.OrdinalIgnoreCase))
			{
				table = option.Value;
			}
			else if (string.Equals(name, QueryOption, StringComparison.OrdinalIgnoreCase))
			{
				query = option.Value;
			}
			else if (string.Equals(name, OutputFileOption, StringComparison.OrdinalIgnoreCase))
			{
				outputFile = option.Value;
			}
			else if (string.Equals(name, FormatOption, StringComparison.OrdinalIgnoreCase))
			{
				DataExportFormat value;
				// Enum.TryParse also accepts numeric strings and, with true, any letter case. So
				// "XML" passes, while a number such as "7" parses but is rejected by IsDefined
				// unless it matches a defined value.
				if (!Enum.TryParse(option.Value, true, out value) || !Enum.IsDefined(typeof(DataExportFormat), value))
				{
					throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, "Unknown format '{0}': use csv or xml.", option.Value));
				}
				format = value;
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
			// Either source satisfies the requirement; when both are missing, the table option is
			// reported as the missing one.
			if (string.IsNullOrEmpty(table) && string.IsNullOrEmpty(query))
			{
				return TableOption;
			}
			if (string.IsNullOrEmpty(outputFile))
			{
				return OutputFileOption;
			}
			return null;
		}

		public override void ValidateCommamdLine(ICommandLine cmdLine)
		{
			base.ValidateCommamdLine(cmdLine);
			// Giving both sources is a usage error, because only one can be exported.
			if (!string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(query))
			{
				throw new CommandLineUsageException("Give either /table or /query, not both.");
			}
		}

		protected override int DoWorkInternal(ICommandLine cmdLine)
		{
			CheckConnection();
			// A query runs exactly as given, while a table becomes SELECT * over its quoted name.
			string sql = !string.IsNullOrEmpty(query) ? query : "SELECT * FROM " + QualifiedName.Quote(table);
			// A relative path is resolved against the current directory, so the final message
			// shows the absolute file path.
			string file = Path.GetFullPath(outputFile);
			DataExportFormat fileFormat = format ?? DataExporter.GetFormatByFileName(file);
			DataExporter exporter = new DataExporter();
			long rows = 0;
			try
			{
				// Creates any missing folders of the output path before the file is written.
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				QueryHelper.ExecuteReader(ConnectionSupport, sql, null, delegate(IDataReader reader)
				{
					// The file is opened inside the reader callback, overwriting any existing
					// file, and is written as UTF-8 without a byte order mark.
					using (StreamWriter writer = new StreamWriter(file, false, new UTF8Encoding(false)))
					{
						rows = exporter.Export(reader, writer, fileFormat, null);
					}
				}, null);
			}
			catch (DbException ex)
			{
				throw new CommandLineException(ExitCodeFailed, ex.Message, ex);
			}
			catch (IOException ex)
			{
				throw new CommandLineException(ExitCodeFailed, ex.Message, ex);
			}
			catch (UnauthorizedAccessException ex)
			{
				throw new CommandLineException(ExitCodeFailed, ex.Message, ex);
			}
			WriteMessage(string.Format(CultureInfo.CurrentCulture, "{0} row(s) exported to {1}.", rows, file));
			return ExitCodeSuccess;
		}
	}
}

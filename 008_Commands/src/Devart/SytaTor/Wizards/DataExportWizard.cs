using System;
using System.Data;
using System.IO;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.DataExportImport;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Wizards
{
	/// <summary>
	/// The data export wizard: exports the rows of its Source (a DataTable, or an IDbTable read
	/// from its connection) to a file, as the dataexport command does. Export.GetTotalRowsCountFunction
	/// gives the number of rows the progress runs to; a derived wizard sets it for its provider.
	/// </summary>
	public class DataExportWizard : IWizard
	{
		public DataExportWizard(IIocContainer container)
		{
			Container = container;
			Export = new DataExporter();
		}

		/// <summary>
		/// The provider's container the wizard was resolved from.
		/// </summary>
		public IIocContainer Container { get; private set; }

		public DataExporter Export { get; private set; }

		/// <summary>
		/// What is exported: a DataTable or an IDbTable.
		/// </summary>
		public object Source { get; set; }

		/// <summary>
		/// The file to write.
		/// </summary>
		public string FileName { get; set; }

		/// <summary>
		/// The file format; by default the file name's extension decides.
		/// </summary>
		public DataExportFormat? Format { get; set; }

		/// <summary>
		/// The number of rows of the source, or null when it is not known.
		/// </summary>
		public long? GetTotalRowsCount()
		{
			return Source != null ? Export.GetTotalRowsCount(Source) : null;
		}

		/// <summary>
		/// Shows the wizard.
		/// </summary>
		public void Execute()
		{
			using (DataExportWizardForm form = new DataExportWizardForm(this))
			{
				form.ShowDialog();
			}
		}

		/// <summary>
		/// Writes the rows of the source to FileName and returns how many were written; progress,
		/// when given, gets the count after each row.
		/// </summary>
		public long ExportRows(Action<long> progress)
		{
			if (Source == null)
			{
				throw new InvalidOperationException("The wizard has nothing to export.");
			}
			if (string.IsNullOrEmpty(FileName))
			{
				throw new InvalidOperationException("The wizard has no file to export to.");
			}
			string file = Path.GetFullPath(FileName);
			DataExportFormat format = Format ?? DataExporter.GetFormatByFileName(file);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			long rows = 0;
			DataTable table = Source as DataTable;
			if (table != null)
			{
				using (DataTableReader reader = table.CreateDataReader())
				using (StreamWriter writer = new StreamWriter(file, false, new UTF8Encoding(false)))
				{
					rows = Export.Export(reader, writer, format, progress);
				}
				return rows;
			}
			IDbTable dbTable = Source as IDbTable;
			if (dbTable == null)
			{
				throw new NotSupportedException(string.Format("Not supported export source {0}", Source.GetType()));
			}
			QueryHelper.ExecuteReader(dbTable.ConnectionSupport, "SELECT * FROM " + QualifiedName.Quote(dbTable.Name), null, delegate(IDataReader reader)
			{
				using (StreamWriter writer = new StreamWriter(file, false, new UTF8Encoding(false)))
				{
					rows = Export.Export(reader, writer, format, progress);
				}
			}, dbTable.Owner);
			return rows;
		}
	}
}

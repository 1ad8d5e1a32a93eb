/*
 * Installs a total-row-count function on the export wizard. A DataTable is counted directly, a
 * database table is counted through SQL Server metadata, and any other source yields null.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using System.Text;

namespace Commands
{
	internal class ExportRowCountWizard : DataExportWizard
	{
		public ExportRowCountWizard(IIocContainer container)
			: base(container)
		{
			base.Export.GetTotalRowsCountFunction = delegate(object source)
			{
				DataTable table = source as DataTable;
				if (table != null)
				{
					return table.Rows.Count;
				}
				Devart.SytaTor.IDbTable dbTable = source as Devart.SytaTor.IDbTable;
				if (dbTable != null)
				{
					IDataConnectionSupport support = dbTable.ConnectionSupport;
					// Version numbers below 9000000 query sysindexes, and others query
					// sys.partitions. An index id below 2 selects the heap or clustered index,
					// giving one row per partition.
					StringBuilder sb = new StringBuilder().Append((support.ServerInformation.ServerVersionNumber < 9000000) ? "SELECT\r\n  rowcnt\r\nFROM\r\n  sysindexes AS si\r\nWHERE\r\n  indid < 2\r\n  and si.id = " : "SELECT\r\n  spa.rows\r\nFROM\r\n  sys.partitions AS spa\r\nWHERE\r\n  spa.index_id < 2\r\n  AND spa.object_id = ").Append(dbTable.ObjectId);
					long? result = null;
					QueryHelper.ExecuteUncommitedReader(support, sb.ToString(), delegate(IDataReader reader)
					{
						while (reader.Read())
						{
							if (!reader.IsDBNull(0))
							{
								// Stays null if no non-NULL count is read; partition counts add
								// up, so 40 and 60 give 100.
								if (!result.HasValue)
								{
									result = 0;
								}
								result += reader.GetInt64(0);
							}
						}
					}, dbTable.Owner);
					return result;
				}
				return null;
			};
		}
	}
}

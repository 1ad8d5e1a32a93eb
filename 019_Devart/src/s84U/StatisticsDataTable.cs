/*
 * DataTable that also carries a reference to a separate wait-statistics table through WaitStats;
 * its constructors only forward to DataTable.
 */
using System.Data;

namespace s84U
{
	internal class StatisticsDataTable : DataTable
	{
		private DataTable _waitStats;

		public StatisticsDataTable()
		{
		}

		public StatisticsDataTable(string tableName)
			: base(tableName)
		{
		}

		public StatisticsDataTable(string tableName, string tableNamespace)
			: base(tableName, tableNamespace)
		{
		}

		public DataTable WaitStats
		{
			get
			{
				return _waitStats;
			}
			set
			{
				_waitStats = value;
			}
		}
	}
}

using System.Data;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The properties of a profiled statement ("A -> B" rows) with its id in the batch and its
	/// query hash, which together identify the statement across the snapshots of a live run.
	/// </summary>
	internal class BatchProperties : StatementPropertyData
	{
		public BatchProperties(DataTable propertyTable, int statementId, string queryHash)
			: base(propertyTable, statementId, null)
		{
			QueryHash = queryHash;
		}

		/// <summary>
		/// The statement's query hash, or null.
		/// </summary>
		public string QueryHash { get; private set; }

		/// <summary>
		/// The statement's id and query hash, e.g. "2:0x1111".
		/// </summary>
		/// <summary>
		/// The statement's properties: a Name and a Value column.
		/// </summary>
		public System.Data.DataTable GetInfoTable()
		{
			return PropertyTable;
		}

		public string GetUniqueID()
		{
			return StatementId + ":" + QueryHash;
		}
	}
}

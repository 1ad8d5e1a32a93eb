namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A table's part in system versioning (sys.tables.temporal_type).
	/// </summary>
	public enum VersionedTemporalTableType
	{
		NonTemporalTable = 0,

		/// <summary>
		/// The history table of a system-versioned table, filled by the server.
		/// </summary>
		HistoryTable = 1,

		/// <summary>
		/// The history table of a system-versioned table (HistoryTable).
		/// </summary>
		SystemVersionedHistoryTable = HistoryTable,

		SystemVersionedTemporalTable = 2
	}
}

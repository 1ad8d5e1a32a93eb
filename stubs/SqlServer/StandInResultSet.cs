// Stands in for SQL Server, which cannot run here (see StandInServer).
using System.Collections.Generic;

namespace SqlServer.StandIn
{
	/// <summary>
	/// One result set of a stand-in entry: its columns and rows. A null cell is DBNull.Value.
	/// </summary>
	public sealed class StandInResultSet
	{
		private readonly List<StandInColumn> columns = new List<StandInColumn>();
		private readonly List<object[]> rows = new List<object[]>();

		/// <summary>
		/// The columns in order.
		/// </summary>
		public IList<StandInColumn> Columns => columns;

		/// <summary>
		/// The rows; each row holds one value per column.
		/// </summary>
		public IList<object[]> Rows => rows;
	}
}

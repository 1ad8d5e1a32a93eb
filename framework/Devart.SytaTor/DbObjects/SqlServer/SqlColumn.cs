using Devart.SytaTor.SqlServer;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A column of a SQL Server table (its OwnerObject) with its type.
	/// </summary>
	public class SqlColumn : DbObject, IDbColumn
	{
		private readonly IDbObject table;

		public SqlColumn(IDbObject table, string name, SqlColumnType dataType)
			: base(null, name, table == null ? null : table.SchemaName, table == null ? null : table.ConnectionSupport, table == null ? null : table.ServerInformation)
		{
			this.table = table;
			DataType = dataType;
		}

		public override string ObjectType
		{
			get { return "Column"; }
		}

		public override IDbObject OwnerObject
		{
			get { return table; }
		}

		public IDbColumnType DataType { get; private set; }

		/// <summary>
		/// The digits of a numeric column; for float, datetime2 and time the precision of the value.
		/// </summary>
		public int Precision { get; set; }

		public bool IsIdentity { get; set; }

		public bool IsComputed { get; set; }

		/// <summary>
		/// The ROWGUIDCOL column of the table.
		/// </summary>
		public bool IsRowGuidCol { get; set; }

		/// <summary>
		/// A column the server derives from other data (e.g. of a graph table).
		/// </summary>
		public bool IsVirtual { get; set; }

		/// <summary>
		/// The column set of a table with sparse columns.
		/// </summary>
		public bool IsXmlColumnSet { get; set; }

		/// <summary>
		/// A period column (GENERATED ALWAYS AS ROW START/END) of a system-versioned table.
		/// </summary>
		public bool IsTemporalDateTime { get; set; }
	}
}

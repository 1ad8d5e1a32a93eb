using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// A column of the table whose data a schema export writes as INSERT statements.
	/// </summary>
	public class DmlColumnInfo
	{
		public DmlColumnInfo(IDbColumn column)
		{
			Column = column;
		}

		public IDbColumn Column { get; private set; }

		/// <summary>
		/// How the column's values are written when they need a conversion: "udt" writes the
		/// value's bytes as a binary literal; null writes the value as its type gives it.
		/// </summary>
		public string ConvertType { get; set; }
	}
}

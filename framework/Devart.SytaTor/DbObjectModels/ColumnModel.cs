namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// The model of a column of a table, view, table type or table-valued function.
	/// </summary>
	public class ColumnModel : DbObjectModel
	{
		public ColumnModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Column, location)
		{
		}

		/// <summary>
		/// The column's type (a system or user type of the database).
		/// </summary>
		public IDbObjectReference DataType { get; set; }

		public bool Nullable { get; set; }

		/// <summary>
		/// True when the column is part of the primary key.
		/// </summary>
		public bool IsPrimary { get; set; }

		public string Collation { get; set; }

		public bool IsComputed { get; set; }

		/// <summary>
		/// The expression of a computed column.
		/// </summary>
		public string ComputeExpression { get; set; }
	}
}

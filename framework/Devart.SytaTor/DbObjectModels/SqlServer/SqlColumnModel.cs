namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a SQL Server column.
	/// </summary>
	public class SqlColumnModel : ColumnModel
	{
		public SqlColumnModel(ObjectModelName name, ILocation location)
			: base(name, location)
		{
		}

		public bool IsRowguidcol { get; set; }

		public bool IsIdentity { get; set; }

		public decimal? IdentitySeed { get; set; }

		public decimal? IdentityIncrement { get; set; }

		/// <summary>
		/// The rule bound to the column.
		/// </summary>
		public IDbObjectReference Rule { get; set; }

		/// <summary>
		/// The default object bound to the column.
		/// </summary>
		public IDbObjectReference Default { get; set; }

		/// <summary>
		/// The column's default constraint on its table.
		/// </summary>
		public IDbObjectReference DefaultConstraint { get; set; }

		public bool NotForReplication { get; set; }

		public bool IsFilestream { get; set; }

		public bool IsPersisted { get; set; }

		public bool IsSparse { get; set; }

		public bool IsColumnSet { get; set; }

		public TemporalColumnType GeneratedAsRow { get; set; }

		public ColumnEncryptionType EncryptionType { get; set; }

		public IDbObjectReference ColumnEncryptionKey { get; set; }

		/// <summary>
		/// The encryption algorithm of an encrypted column.
		/// </summary>
		public string Algorithm { get; set; }

		/// <summary>
		/// The masking function of a masked column.
		/// </summary>
		public string MaskedFunction { get; set; }
	}
}

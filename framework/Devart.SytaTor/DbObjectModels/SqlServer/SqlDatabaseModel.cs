namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a SQL Server database.
	/// </summary>
	public class SqlDatabaseModel : DatabaseModel
	{
		public SqlDatabaseModel(ObjectModelName name, ILocation location)
			: base(name, location)
		{
		}

		public bool IsReadOnly { get; set; }

		public System.DateTime CreateDate { get; set; }

		public int CompatibilityLevel { get; set; }

		public string Collation { get; set; }

		/// <summary>
		/// The recovery model (FULL, SIMPLE, BULK_LOGGED).
		/// </summary>
		public string RecoveryModel { get; set; }

		/// <summary>
		/// The state of the database: ONLINE, OFFLINE, RESTORING, RECOVERING, RECOVERY_PENDING,
		/// SUSPECT or EMERGENCY.
		/// </summary>
		public string Status { get; set; }

		/// <summary>
		/// Who may connect: MULTI_USER, SINGLE_USER or RESTRICTED_USER.
		/// </summary>
		public string UserAccess { get; set; }

		/// <summary>
		/// The login that owns the database.
		/// </summary>
		public IDbObjectReference Owner { get; set; }
	}
}

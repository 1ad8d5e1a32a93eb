namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a SQL Server schema.
	/// </summary>
	public class SqlSchemaModel : DbObjectModel
	{
		public SqlSchemaModel(ILocation location)
			: base(null, DbObjectType.Schema, location)
		{
		}

		/// <summary>
		/// The user or role that owns the schema.
		/// </summary>
		public IDbObjectReference Owner { get; set; }
	}
}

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
	}
}

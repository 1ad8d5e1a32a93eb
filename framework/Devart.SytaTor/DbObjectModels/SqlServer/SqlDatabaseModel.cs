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
	}
}

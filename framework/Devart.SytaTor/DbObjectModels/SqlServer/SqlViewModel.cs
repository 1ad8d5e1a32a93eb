namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a view of SQL Server.
	/// </summary>
	public class SqlViewModel : DbObjectModel
	{
		public SqlViewModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.View, location)
		{
		}
	}
}

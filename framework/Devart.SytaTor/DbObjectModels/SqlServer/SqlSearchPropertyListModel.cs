namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a search property list of SQL Server.
	/// </summary>
	public class SqlSearchPropertyListModel : DbObjectModel, ISqlAuthorizableModel
	{
		public SqlSearchPropertyListModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.SearchPropertyList, location)
		{
		}

		public IDbObjectReference Owner { get; set; }
	}
}

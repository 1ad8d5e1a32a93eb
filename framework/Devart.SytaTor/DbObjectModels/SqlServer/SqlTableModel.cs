namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a table of SQL Server.
	/// </summary>
	public class SqlTableModel : DbObjectModel
	{
		public SqlTableModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Table, location)
		{
		}
	}
}

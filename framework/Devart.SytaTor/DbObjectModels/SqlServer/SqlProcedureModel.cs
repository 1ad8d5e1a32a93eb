namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a stored procedure of SQL Server.
	/// </summary>
	public class SqlProcedureModel : DbObjectModel
	{
		public SqlProcedureModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Procedure, location)
		{
		}
	}
}

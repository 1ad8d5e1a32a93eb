namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a function of SQL Server.
	/// </summary>
	public class SqlFunctionModel : DbObjectModel
	{
		public SqlFunctionModel(ObjectModelName name, DbObjectType objectType, ILocation location)
			: base(name, objectType, location)
		{
		}

		public FunctionType FunctionType { get; set; }
	}
}

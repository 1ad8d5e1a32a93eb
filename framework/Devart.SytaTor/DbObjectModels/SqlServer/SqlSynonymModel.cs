namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a synonym of SQL Server.
	/// </summary>
	public class SqlSynonymModel : DbObjectModel
	{
		public SqlSynonymModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Synonym, location)
		{
		}

		/// <summary>
		/// The object the synonym stands for (its parents: schema, database, server).
		/// </summary>
		public IDbObjectReference Target { get; set; }
	}
}

namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a DML trigger (on a table or view: Target) or a DDL trigger of SQL Server.
	/// </summary>
	public class SqlTriggerModel : DbObjectModel
	{
		public SqlTriggerModel(ObjectModelName name, ILocation location, DbObjectType triggerType)
			: base(name, triggerType, location)
		{
		}

		/// <summary>
		/// The table or view a DML trigger belongs to.
		/// </summary>
		public IDbObjectReference Target { get; set; }
	}
}

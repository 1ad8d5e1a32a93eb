using Devart.Shell;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A stored procedure of SQL Server built from its model. As an IDbProcedure (the object
	/// explorer's commands) its owner is the database that holds it; its schema is SchemaName.
	/// </summary>
	public class SqlProcedure : SqlSchemaObject, IDbProcedure
	{
		public SqlProcedure(IIocContainer container, IDbObjectModel model, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, model, connectionSupport, serverInformation)
		{
		}

		string IDbObject.Owner
		{
			get { return Database != null ? Database.Name : ConnectionSupport != null ? ConnectionSupport.Database : null; }
		}
	}
}

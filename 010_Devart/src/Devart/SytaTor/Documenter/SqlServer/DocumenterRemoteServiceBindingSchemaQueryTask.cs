/*
 * Reads remote service bindings from the catalog views: the query joins each binding to its owner
 * and remote principal names, and Read turns each returned row into a binding model linked to that
 * remote principal.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	internal class DocumenterRemoteServiceBindingSchemaQueryTask : DocumenterNamedObjectSchemaQueryTask
	{
		public DocumenterRemoteServiceBindingSchemaQueryTask() : base("Remote Service Bindings")
		{
		}
		
		public override string GetQuery(string schemaName)
		{
			// Only bindings with an id above 65535 are returned, and they come back in id order.
			return @"SELECT
  rsb.name,
  rsb.remote_service_name,
  rsb.is_anonymous_on,
  p1.name AS owner,
  p2.name AS remote_principal_name
FROM sys.remote_service_bindings AS rsb
LEFT JOIN sys.database_principals as p1
  ON p1.principal_id = rsb.principal_id
LEFT JOIN sys.database_principals as p2
  ON p2.principal_id = rsb.remote_principal_id
WHERE rsb.remote_service_binding_id > 65535
ORDER BY rsb.remote_service_binding_id";
		}
		
		public override void Read(IDataReader reader)
		{
			var r = new SqlRemoteServiceBindingModel(
				new ObjectModelName(Context.NameConverter, (IServerInformation)null),
				GetModelNamespace())
			        {
			            IsAnonymous = reader.GetBoolean(reader.GetOrdinal("is_anonymous_on")),
			            Service = reader.GetString(reader.GetOrdinal("remote_service_name"))
			        };
			// The remote principal is recorded as a dependency on a User object in the same model
			// namespace as the binding.
			r.AddReference(CreateDependencyReference(reader.GetString(reader.GetOrdinal("remote_principal_name")),
			                                         DbObjectType.User,
			                                         (DbObjectReferenceType)513,
			                                         GetModelNamespace()));
			// The model is passed to the base overload only after its own columns and reference
			// are set.
			Read(r, reader);
		}
	}
}

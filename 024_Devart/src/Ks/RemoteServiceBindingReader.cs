/*
 * Reads remote service bindings with ids above 65535 into SqlRemoteServiceBindingModel objects.
 * Each model records the anonymous flag and the remote service name and references the remote
 * principal as a User, and is then passed to the Read(model, reader) overload of
 * OwnedObjectReader.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class RemoteServiceBindingReader : OwnedObjectReader
	{
		public RemoteServiceBindingReader()
			: base("RemoteServiceBinding")
		{
		}

		public override string GetQuery(string databaseName)
		{
			// The owning principal is aliased owner, as in the other OwnedObjectReader subclasses
			// here, and the remote principal is joined separately as remote_principal_name.
			return "SELECT\r\n  rsb.name,\r\n  rsb.remote_service_name,\r\n  rsb.is_anonymous_on,\r\n  p1.name AS owner,\r\n  p2.name AS remote_principal_name\r\nFROM sys.remote_service_bindings AS rsb WITH(NOLOCK)\r\nLEFT JOIN sys.database_principals as p1 WITH(NOLOCK)\r\n  ON p1.principal_id = rsb.principal_id\r\nLEFT JOIN sys.database_principals as p2 WITH(NOLOCK)\r\n  ON p2.principal_id = rsb.remote_principal_id\r\nWHERE rsb.remote_service_binding_id > 65535\r\nORDER BY rsb.remote_service_binding_id";
		}

		public override void Read(IDataReader reader)
		{
			SqlRemoteServiceBindingModel sqlRemoteServiceBindingModel = new SqlRemoteServiceBindingModel(new ObjectModelName(base.Context.NameConverter), GetCommonObjectInfo())
			{
				IsAnonymous = reader.GetBoolean(reader.GetOrdinal("is_anonymous_on")),
				Service = reader.GetString(reader.GetOrdinal("remote_service_name"))
			};
			sqlRemoteServiceBindingModel.AddReference(CreateReference(reader.GetString(reader.GetOrdinal("remote_principal_name")), DbObjectType.User, "User", GetCommonObjectInfo()));
			Read(sqlRemoteServiceBindingModel, reader);
		}
	}
}

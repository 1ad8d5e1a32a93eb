/*
 * Records role membership, either for the server or for one database, depending on the flag passed
 * to the constructor. BeforeFetch loads the role collections that mode needs, and GetQuery returns
 * the matching membership query ordered by role and member name. Read then finds or creates the
 * role model and adds a RoleMember reference to the member. BeforeFetch must run before Read,
 * because Read uses the collections it sets.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal class RoleMemberReader : ServerObjectReader
	{
		private bool isServer;

		private IDescribeModelCollection applicationRoles;

		private IDescribeModelCollection databaseRoles;

		private IDescribeModelCollection serverRoles;

		/// <summary>
		/// Each role collection has its own index field, which is passed by ref to GetOrCreateModel
		/// together with that collection.
		/// </summary>
		private int databaseRoleIndex;

		private int serverRoleIndex;

		private int applicationRoleIndex;

		public RoleMemberReader(bool isServer)
			: base("RoleMembers")
		{
			this.isServer = isServer;
		}

		public override void BeforeFetch()
		{
			if (isServer)
			{
				serverRoles = base.Context.GetCollection(this, DbObjectType.ServerRole);
			}
			else
			{
				databaseRoles = base.Context.GetCollection(this, DbObjectType.DatabaseRole);
				applicationRoles = base.Context.GetCollection(this, DbObjectType.ApplicationRole);
			}
			base.BeforeFetch();
		}

		public override string GetQuery(string databaseName)
		{
			if (!isServer)
			{
				return "SELECT\r\n  p.name AS role_name,\r\n  dp.name AS member_name,\r\n  p.type AS role_type,\r\n  dp.type AS member_type,\r\n  CASE WHEN RTRIM(p.type) = 'A' THEN 1 ELSE 0 END AS is_application\r\nFROM sys.database_role_members AS srm  WITH (NOLOCK)\r\nINNER JOIN sys.database_principals AS p WITH (NOLOCK) ON srm.role_principal_id = p.principal_id\r\nINNER JOIN sys.database_principals AS dp WITH (NOLOCK) ON srm.member_principal_id = dp.principal_id\r\nORDER BY \r\n  p.name, \r\n  dp.name";
			}
			return "SELECT\r\n  p.name AS role_name,\r\n  dp.name AS member_name,\r\n  p.type AS role_type,\r\n  dp.type AS member_type\r\nFROM sys.server_role_members AS srm  WITH (NOLOCK)\r\nINNER JOIN sys.server_principals AS p WITH (NOLOCK) ON srm.role_principal_id = p.principal_id\r\nINNER JOIN sys.server_principals AS dp WITH (NOLOCK) ON srm.member_principal_id = dp.principal_id\r\nORDER BY \r\n  p.name, \r\n  dp.name";
		}

		public override void Read(IDataReader reader)
		{
			IDbObjectModel dbObjectModel = null;
			string @string = reader.GetString(reader.GetOrdinal("role_name"));
			// The server query has no is_application column, so it is read only in database mode.
			// There, 0 picks a database role and any other value picks an application role.
			dbObjectModel = (isServer ? IDescribeModelCollectionExtensions.GetOrCreateModel(serverRoles, @string, ref serverRoleIndex) : ((reader.GetInt32(reader.GetOrdinal("is_application")) == 0) ? IDescribeModelCollectionExtensions.GetOrCreateModel(databaseRoles, @string, ref databaseRoleIndex) : IDescribeModelCollectionExtensions.GetOrCreateModel(applicationRoles, @string, ref applicationRoleIndex)));
			// The member's object type comes from GetObjectType, applied to the principal type
			// code.
			dbObjectModel.AddReference(CreateReference(reader.GetString(reader.GetOrdinal("member_name")), GetObjectType(reader.GetString(reader.GetOrdinal("member_type"))), "RoleMember"));
		}
	}
}

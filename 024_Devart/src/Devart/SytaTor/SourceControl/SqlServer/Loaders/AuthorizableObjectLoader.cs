/*
 * Adds an owner to the database-level read: after the name and database attachment, servers from
 * SQL Server 2005 on also get an owner reference taken from the 'owner' column.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal abstract class AuthorizableObjectLoader : DatabaseObjectLoader
	{
		public AuthorizableObjectLoader(string queryProvider)
			: base(queryProvider)
		{
		}

		protected override void Read(IDbObjectModel m, IDataReader dr)
		{
			base.Read(m, dr);
			// Older servers skip the owner, so their queries need no 'owner' column.
			if (IsSql2005OrLater())
			{
				((ISqlAuthorizableModel)(object)m).Owner = CreateReference(dr.GetString(dr.GetOrdinal("owner")), DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole, DbObjectReferenceType.None);
			}
		}
	}
}

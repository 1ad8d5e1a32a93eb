/*
 * Adds owner handling to database object readers: on SQL Server 2005 or later, after name and
 * parent are set, the owner column becomes a reference that may match a user, a database role or
 * an application role.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;

namespace Documenter.SqlServer.Readers
{
    internal abstract class OwnedDatabaseObjectReader : DatabaseObjectReader
    {
        public OwnedDatabaseObjectReader(string name)
            : base(name)
        {

        }

        protected override void Read(IDbObjectModel model, IDataReader reader)
        {
            base.Read(model, reader);
            if (IsServer2005OrHigher())
            {
                ((ISqlAuthorizableModel) model).Owner = CreateReference(
                    reader.GetString(reader.GetOrdinal("owner")), DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole);
            }
        }
    }
}

using System.Collections.Generic;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
    /// <summary>
    /// The older name of a principal made of its permissions (SqlDatabasePrincipal).
    /// </summary>
    internal class AsR : SqlDatabasePrincipal
    {
        public AsR(string name, IEnumerable<SqlPermissionModel> permissions) : base(name, permissions)
        {
        }
    }
}

using System.Collections.Generic;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
    /// <summary>
    /// The older name of a principal made of its permissions (SqlDatabasePrincipal).
    /// </summary>
    internal class PermissionPrincipal : SqlDatabasePrincipal
    {
        public PermissionPrincipal(string name, IEnumerable<SqlPermissionModel> permissions) : base(name, permissions)
        {
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;

namespace Ks
{
    /// <summary>
    /// The older security of a database in memory: its users and roles, and the principals
    /// made of permissions alone (GetPermissionPrincipals).
    /// </summary>
    internal class SqlSourceControlSecurity : SqlSecurityRepository
    {
        private readonly List<SqlUser> users = new List<SqlUser>();
        private readonly List<SqlRole> roles = new List<SqlRole>();

        public SqlSourceControlSecurity(IIocContainer container, IDataConnectionSupport connection, IServerInformation server) : base(container, connection, server)
        {
        }

        public List<SqlUser> Users
        {
            get { return users; }
        }

        public List<SqlRole> Roles
        {
            get { return roles; }
        }

        /// <summary>
        /// The principals made of permissions alone.
        /// </summary>
        public List<IDbPrincipal> GetPermissionPrincipals()
        {
            return GetPrincipals();
        }

        public override void EnableFastObjectPrivilegesAccess()
        {
            base.EnableFastObjectPrivilegesAccess();
            FillFastAccessCollection(users.Cast<IDbPrincipal>().Concat(roles.Cast<IDbPrincipal>()));
        }
    }
}

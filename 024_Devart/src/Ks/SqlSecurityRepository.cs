/*
 * Keeps an in-memory list of principals on top of SqlSecurity and feeds it into the base class's
 * fast privilege lookup. GetPrincipals returns the live list, not a copy, so callers add
 * principals to it directly. EnableFastObjectPrivilegesAccess runs the base setup first and then
 * passes that list to FillFastAccessCollection.
 */
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.Shell;

namespace Ks
{
    /// <summary>
    /// Represents a repository of security database objects that are in the memory as models.
    /// </summary>
    internal class SqlSecurityRepository : SqlSecurity
    {
        public SqlSecurityRepository(IIocContainer container, IDataConnectionSupport connection, IServerInformation server) : base(container, connection, server)
        {
        }

        private readonly List<IDbPrincipal> principals = new List<IDbPrincipal>();
        public List<IDbPrincipal> GetPrincipals()
        {
            return principals;
        }

        public override void EnableFastObjectPrivilegesAccess()
        {
            base.EnableFastObjectPrivilegesAccess();

            base.FillFastAccessCollection(GetPrincipals());
        }
    }
}

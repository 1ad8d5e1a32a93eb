/*
 * Represents a database principal built from a name and a set of permission models, and exposes
 * only its name and object privileges. The constructor fills ObjectPrivileges from the permissions
 * through SqlSecurityUtils.FillPrivilegesByModel. Password and SystemPrivileges throw
 * NotSupportedException on every access, so callers can use only Name and ObjectPrivileges.
 */
using System;
using System.Collections;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using System.Collections.Generic;

using Devart.SytaTor;

namespace Ks
{
    internal class SqlDatabasePrincipal
        : IDbPrincipal
    {
        public SqlDatabasePrincipal(string name, IEnumerable<SqlPermissionModel> permissions)
        {
            Name = name;
            SqlSecurityUtils.FillPrivilegesByModel(ObjectPrivileges, permissions, null, null);
        }

        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Password
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public PrivilegeCollection SystemPrivileges
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this collection already exists
        /// when the constructor fills it. It is never replaced afterwards.
        /// </summary>
        private readonly PrivilegeCollection objectPrivileges = new Devart.SytaTor.Security.PrivilegeCollection();
        public PrivilegeCollection ObjectPrivileges
        {
            get
            {
                return objectPrivileges;
            }
        }
    }
}

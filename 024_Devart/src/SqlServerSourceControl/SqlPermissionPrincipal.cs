/*
 * Represents a grantee known only by name, whose object privileges are built from a set of SQL
 * permission models. Password and system privileges are not supported and throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;

namespace SqlServerSourceControl
{
	internal class SqlPermissionPrincipal : IDbPrincipal
	{
		public SqlPermissionPrincipal(string name, IEnumerable<SqlPermissionModel> permissions)
		{
			Name = name;
			// The field initializer creates the collection before the constructor body runs, so it
			// can be filled here.
			SqlSecurityUtils.FillPrivilegesByModel(ObjectPrivileges, permissions);
		}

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

		public PrivilegeCollection ObjectPrivileges
		{
			get
			{
				return objectPrivileges;
			}
		}

		private string name;

		private readonly PrivilegeCollection objectPrivileges = new PrivilegeCollection();
	}
}

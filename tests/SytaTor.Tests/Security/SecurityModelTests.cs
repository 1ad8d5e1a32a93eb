/*
 * Reads the security catalog from a copy of the security.standin data file into SqlSecurity and
 * checks the model it builds and the DDL produced for edits to it. Scripts come from three routes:
 * the comparison service taken from a started command-line host, GetAlterText on an edited clone
 * against the object it was cloned from, and SqlSecurityScriptBuilder.GetScript over created and
 * dropped objects. Every script is compared batch by batch after
 * SqlSecurityScriptBuilder.SplitBatches, so the order of statements is part of each expectation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Xunit;

namespace SytaTor.Tests.Security
{
	/// <summary>
	/// The security model the Security Manager shows (SqlSecurity over the SQL Server stand-in)
	/// and the DDL the comparison service, as the started host registers it, gives for edits.
	/// </summary>
	[Collection("ServiceManager")]
	public class SecurityModelTests
	{
		/// <summary>
		/// Starts a command-line host with only the help argument so that its modules register
		/// their services. It then takes the comparison service and the parameters object from the
		/// SQL provider's container. The return sits inside the using block, so the host is
		/// disposed after both are read and before the caller uses them.
		/// </summary>
		private static IComparisonService StartHostAndGetComparisonService(out IComparisonServiceParameters parameters)
		{
			IComparisonService service = null;
			IComparisonServiceParameters resolved = null;
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				// The help text the host prints goes to a throwaway writer, and the finally puts
				// the real console writer back even when Start throws.
				var savedOut = Console.Out;
				Console.SetOut(new System.IO.StringWriter());
				try
				{
					host.Start(new[] { "/?" });
				}
				finally
				{
					Console.SetOut(savedOut);
					// Resets the process-wide exit code so that a value set during the host run
					// does not stay as the test process's exit code.
					Environment.ExitCode = 0;
				}
				IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
				service = ServiceManager.GetService<IComparisonService>();
				// The test fills this parameters object's Source and Target before asking for the
				// script.
				resolved = container.Resolve<IComparisonServiceParameters>();
				parameters = resolved;
				return service;
			}
		}

		/// <summary>
		/// Builds SqlSecurity from the SQL provider's container, a connection to the data file and
		/// that connection's server information.
		/// </summary>
		private static SqlSecurity Read(string dataFile)
		{
			IDataConnectionSupport connectionSupport = SecurityFiles.Connect(dataFile);
			return new SqlSecurity(ServiceManager.GetContainer(Constants.SqlProviderId), connectionSupport, connectionSupport.ServerInformation);
		}

		[Fact]
		public void SecurityReadsPrincipalsRolesSchemasAndPermissionsFromTheCatalog()
		{
			SqlSecurity security = Read(SecurityFiles.Copy("security.standin"));

			Assert.Equal(new[] { "l1", "l2" }, security.ServerSecurity.LoginNames);
			SqlLogin l2 = security.ServerSecurity.GetLogin("l2");
			Assert.False(l2.IsEnabled);
			Assert.Equal("master", l2.DefaultDatabase);
			Assert.Equal(new[] { "sysadmin" }, SqlSecurityUtils.GetServerRolesByLogin(security.ServerSecurity, "l1"));
			Assert.Equal(new[] { "ALTER ANY LOGIN", "CONNECT SQL", "VIEW SERVER STATE" }, security.ServerSecurity.PermissionNames);

			SqlDatabaseSecurity shop = security.GetDbSecurity("Shop");
			Assert.Equal(new[] { "dbo", "u1", "u3" }, shop.Users.Select(u => u.Name));
			// Index 1 is u1 because the users come in the order dbo, u1, u3, as asserted just
			// above.
			SqlUser u1 = shop.Users[1];
			Assert.Equal("l1", u1.LoginName);
			Assert.Equal("sales", u1.DefaultSchema);
			Assert.Equal("Shop", u1.Owner);
			Assert.Equal(new[] { "db_datareader" }, SqlSecurityUtils.GetRolesByUser(shop, "u1"));
			Assert.Equal(new[] { "db_owner", "db_datareader", "reporting" }, shop.Roles.Select(r => r.Name));
			Assert.Equal("app", shop.ApplicationRoles.Single().Name);
			// SchemaOwnerMap is keyed by schema name and holds long values.
			Assert.Equal(5L, shop.SchemaOwnerMap["sales"]);
			Privilege select = u1.ObjectPrivileges.Single(p => p.Name == "SELECT");
			Assert.Equal("dbo", select.ObjectOwner);
			Assert.Equal("T", select.ObjectName);
			// The privilege state is read through the ISqlPrivilege cast.
			Assert.Equal(SqlPrivilegeState.Granted, ((ISqlPrivilege)select).State);
		}

		[Fact]
		public void NewUserForALoginInARoleGivesCreateUserAndAddMember()
		{
			IComparisonService service = StartHostAndGetComparisonService(out IComparisonServiceParameters parameters);
			SqlSecurity security = Read(SecurityFiles.Copy("security.standin"));
			SqlDatabaseSecurity shop = security.GetDbSecurity("Shop");
			// CreateDbObject with the type name User and the database Shop gives a new SqlUser,
			// which the test then fills in.
			SqlUser u2 = (SqlUser)security.CreateDbObject("User", "Shop");
			u2.Name = "u2";
			u2.LoginName = "l2";
			u2.DefaultSchema = "dbo";
			// before is db_datareader with its members cleared and after is a clone of it with u2
			// added, so the only difference between the two roles is one new member.
			SqlRole before = (SqlRole)shop.Roles.Single(r => r.Name == "db_datareader").CloneTo(null);
			before.RoleMembers.Clear();
			SqlRole after = (SqlRole)before.CloneTo(null);
			after.RoleMembers.Add(new RoleMember(-1, "u2"));

			// Source is the wanted state and Target the current one. u2 exists only in Source, so
			// it is created, and the role gains a member, so ADD MEMBER follows the CREATE USER.
			parameters.Source = new List<IDbObject> { u2, after };
			parameters.Target = new List<IDbObject> { before };
			string script = service.GetAlterScript(parameters);

			Assert.Equal(new[] { "USE [Shop]", "CREATE USER [u2] FOR LOGIN [l2] WITH DEFAULT_SCHEMA = [dbo]", "ALTER ROLE [db_datareader] ADD MEMBER [u2]" }, SqlSecurityScriptBuilder.SplitBatches(script));
		}

		[Fact]
		public void ChangedUserIsAlteredByItsIdEvenWhenRenamed()
		{
			// GetAlterText is called on the edited clone with the original as its argument. The
			// ALTER still names the old name u1, and both the rename and the default schema go
			// into one WITH clause.
			SqlSecurity security = Read(SecurityFiles.Copy("security.standin"));
			SqlUser u1 = security.GetDbSecurity("Shop").Users.Single(u => u.Name == "u1");
			SqlUser edited = (SqlUser)u1.CloneTo(null);
			edited.Name = "u9";
			edited.DefaultSchema = "dbo";

			IList<string> batches = SqlSecurityScriptBuilder.SplitBatches(edited.GetAlterText(u1));

			Assert.Equal(new[] { "USE [Shop]", "ALTER USER [u1] WITH NAME = [u9], DEFAULT_SCHEMA = [dbo]" }, batches);
		}

		[Fact]
		public void PermissionChangesGiveRevokeGrantAndDenyInThatOrder()
		{
			SqlSecurity security = Read(SecurityFiles.Copy("security.standin"));
			SqlUser u1 = security.GetDbSecurity("Shop").Users.Single(u => u.Name == "u1");
			SqlUser edited = (SqlUser)u1.CloneTo(null);
			// SELECT on dbo.T taken away, INSERT on schema sales kept without grant option,
			// DELETE on dbo.T denied.
			edited.ObjectPrivileges.RemoveAll(p => p.Name == "SELECT");
			((ISqlPrivilege)edited.ObjectPrivileges.Single(p => p.Name == "INSERT")).State = SqlPrivilegeState.Granted;
			// u1 starts with two privileges: SELECT on dbo.T, and INSERT on schema sales held with
			// grant option. The expected order is REVOKE GRANT OPTION with CASCADE, then the plain
			// REVOKE, then DENY.
			edited.ObjectPrivileges.Add(new SqlPrivilege("DELETE", "T", "dbo", SqlPrivilegeState.Denied));

			IList<string> batches = SqlSecurityScriptBuilder.SplitBatches(edited.GetAlterText(u1));

			Assert.Equal(new[]
			{
				"USE [Shop]",
				"REVOKE GRANT OPTION FOR INSERT ON SCHEMA::[sales] FROM [u1] CASCADE",
				"REVOKE SELECT ON [dbo].[T] FROM [u1]",
				"DENY DELETE ON [dbo].[T] TO [u1]"
			}, batches);
			// The object read from the catalog is left as it was.
			Assert.Equal(2, u1.ObjectPrivileges.Count);
		}

		[Fact]
		public void DroppedObjectsGoBeforeNewOnesAndSchemasBeforeTheirOwners()
		{
			SqlSecurity security = Read(SecurityFiles.Copy("security.standin"));
			SqlDatabaseSecurity shop = security.GetDbSecurity("Shop");
			SqlUser u1 = shop.Users.Single(u => u.Name == "u1");
			SqlSchema sales = shop.Schemas.Single(s => s.Name == "sales");
			SqlSchema reports = (SqlSchema)security.CreateDbObject("Schema", "Shop");
			reports.Name = "reports";
			reports.PrincipalName = "u3";
			SqlLogin login = (SqlLogin)security.CreateDbObject("Login", null);
			login.Name = "l3";
			// The quote in the password is doubled in the script, giving N'it''s'.
			login.Password = "it's";

			// Created objects are passed first and dropped ones second. In the expected script
			// both drops come before both creates, and schema sales is dropped before user u1 even
			// though u1 is listed first.
			string script = SqlSecurityScriptBuilder.GetScript(new IDbObject[] { reports, login }, new IDbObject[] { u1, sales }, true);

			Assert.Equal(new[]
			{
				"USE [Shop]",
				"DROP SCHEMA [sales]",
				"DROP USER [u1]",
				"CREATE LOGIN [l3] WITH PASSWORD = N'it''s', CHECK_EXPIRATION = OFF, CHECK_POLICY = ON",
				"CREATE SCHEMA [reports] AUTHORIZATION [u3]"
			}, SqlSecurityScriptBuilder.SplitBatches(script));
		}

		[Fact]
		public void ComparisonOptionsLeaveOutPermissionsAndSetTheIsolationLevel()
		{
			SqlSecurity security = Read(SecurityFiles.Copy("security.standin"));
			SqlUser u1 = security.GetDbSecurity("Shop").Users.Single(u => u.Name == "u1");
			SqlUser edited = (SqlUser)u1.CloneTo(null);
			edited.ObjectPrivileges.Clear();
			edited.DefaultSchema = null;
			// With object privileges left out of the comparison, clearing them gives no REVOKE.
			// Adding the isolation level puts SET TRANSACTION ISOLATION LEVEL SNAPSHOT ahead of
			// the USE.
			var options = new SchemaComparisonOptions();
			options.SetValue("CompareSecurityObjectPrivileges", false);
			options.SetValue("AddTransactionIsolationLevel", true);
			options.SetValue("TransactionIsolationLevel", TransactionIsolationLevel.Snapshot);

			// Here the comparison service is built directly over the SQL provider's container, not
			// taken from a started host.
			string script = new ComparisonService(ServiceManager.GetContainer(Constants.SqlProviderId)).GetAlterScript(new ComparisonServiceParameters
			{
				Options = options,
				Source = new List<IDbObject> { edited },
				Target = new List<IDbObject> { u1 }
			});

			// A null default schema is written as DEFAULT_SCHEMA = NULL.
			Assert.Equal(new[] { "SET TRANSACTION ISOLATION LEVEL SNAPSHOT", "USE [Shop]", "ALTER USER [u1] WITH DEFAULT_SCHEMA = NULL" }, SqlSecurityScriptBuilder.SplitBatches(script));
		}
	}
}

/*
 * Compares two lists of security objects and writes the T-SQL that moves one to the other.
 * GetScript keeps the objects of known kinds and pairs each source object with a target through
 * FindPair. AddStatements then writes that object's statements and its permission changes, and
 * unpaired targets go to AddDrop. Each statement records its phase and database, and GetScript
 * sorts by phase before writing the statements out with USE and GO. SplitBatches cuts such a
 * script back into its batches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// Builds the script that turns the target principals (as they are in the database) into the
	/// source ones (as edited): CREATE, ALTER and DROP of logins, users, database, application
	/// and server roles and schemas, role membership, schema owners, and GRANT / DENY / REVOKE
	/// of their permissions. Objects are paired by kind and server id (so a rename pairs), else by
	/// database and name; an object on one side only is created or dropped. Statements are
	/// ordered so that what a statement needs exists: memberships and permissions are taken away
	/// first, then objects dropped, logins, principals and schemas made or changed, members added
	/// and permissions given. A target object not created yet (IsNotCreated) is not in the
	/// database and is left out. Each statement is a batch of its own (ended by GO); a statement of
	/// another database than the one before it is preceded by USE (not on Azure SQL Database).
	/// </summary>
	public static class SqlSecurityScriptBuilder
	{
		/// <summary>
		/// The phase is the sort key in GetScript, and lower phases run first. For example, a
		/// member added in MemberPhase comes after its role is created in PrincipalPhase.
		/// </summary>
		private const int RevokePhase = 0;
		private const int DropPhase = 1;
		private const int LoginPhase = 2;
		private const int PrincipalPhase = 3;
		private const int SchemaPhase = 4;
		private const int MemberPhase = 5;
		private const int GrantPhase = 6;

		/// <summary>
		/// A null Database marks a server-level statement: no USE is written for it, and the
		/// current database stays as it was.
		/// </summary>
		private class Statement
		{
			public int Phase;
			public string Database;
			public string Text;
		}

		/// <summary>
		/// The script turning original (null: not in the database) into changed, permissions
		/// included.
		/// </summary>
		public static string GetAlterText(IDbObject changed, IDbObject original)
		{
			// Compares permissions too; a null original yields creation statements only.
			return GetScript(new[] { changed }, original == null ? new IDbObject[0] : new[] { original }, true);
		}

		/// <summary>
		/// The script turning target into source; objects of other kinds are left out.
		/// </summary>
		public static string GetScript(IEnumerable<IDbObject> source, IEnumerable<IDbObject> target, bool comparePrivileges)
		{
			// A null list counts as empty, and objects of other kinds are dropped silently.
			List<IDbObject> sourceList = (source ?? Enumerable.Empty<IDbObject>()).Where(IsSecurityObject).ToList();
			// An object made in an editor and not created yet is not in the database.
			List<IDbObject> targetList = (target ?? Enumerable.Empty<IDbObject>()).Where(t => IsSecurityObject(t) && !((DbObject)t).IsNotCreated).ToList();
			List<Statement> statements = new List<Statement>();
			// Each target pairs at most once. If two source objects have the same name, the second
			// finds no target and is created.
			HashSet<IDbObject> paired = new HashSet<IDbObject>();
			IServerInformation serverInformation = null;
			foreach (IDbObject changed in sourceList)
			{
				// The server information comes from the first object that has one, source before
				// target.
				serverInformation = serverInformation ?? changed.ServerInformation;
				IDbObject original = FindPair(changed, targetList, paired);
				if (original != null)
				{
					paired.Add(original);
				}
				AddStatements(statements, changed, original, comparePrivileges);
			}
			foreach (IDbObject original in targetList.Where(t => !paired.Contains(t)))
			{
				serverInformation = serverInformation ?? original.ServerInformation;
				AddDrop(statements, original);
			}
			// Azure is detected through the IsSqlAzure property; with no server information, USE
			// is written.
			bool useDatabase = serverInformation == null || !serverInformation.GetProperty<bool>("IsSqlAzure");
			StringBuilder script = new StringBuilder();
			string database = null;
			// Within a phase, statements keep the order in which they were added. For example, a
			// DROP MEMBER added after its user's CREATE USER still runs first, because it is in
			// RevokePhase.
			foreach (Statement statement in statements.OrderBy(s => s.Phase).ThenBy(s => statements.IndexOf(s)))
			{
				// Server-level statements do not reset the tracked database. Statements in A, then
				// at server level, then in A again get only one USE [A].
				if (useDatabase && statement.Database != null && !string.Equals(statement.Database, database, StringComparison.OrdinalIgnoreCase))
				{
					database = statement.Database;
					AppendBatch(script, "USE " + Quote(database));
				}
				AppendBatch(script, statement.Text);
			}
			return script.ToString();
		}

		/// <summary>
		/// The batches of a script: the text between lines holding only GO.
		/// </summary>
		public static IList<string> SplitBatches(string script)
		{
			List<string> batches = new List<string>();
			StringBuilder batch = new StringBuilder();
			// CRLF is normalized first. A line holding only GO, in any case and with surrounding
			// spaces, separates batches; GO followed by anything else on its line does not.
			foreach (string line in (script ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
			{
				if (string.Equals(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase))
				{
					AddBatch(batches, batch);
					continue;
				}
				// A newline is placed only between lines, so a batch never starts with one.
				if (batch.Length > 0)
				{
					batch.Append(Environment.NewLine);
				}
				batch.Append(line);
			}
			// A last batch without a closing GO is kept. Empty and whitespace-only batches are
			// dropped by AddBatch.
			AddBatch(batches, batch);
			return batches;
		}

		public static string Quote(string name)
		{
			// Doubles the closing bracket, so a]b becomes [a]]b]; null becomes [].
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}

		public static string Literal(string value)
		{
			// Doubles single quotes, so O'Neil becomes N'O''Neil'; null becomes N''.
			return "N'" + (value ?? string.Empty).Replace("'", "''") + "'";
		}

		private static void AddBatch(List<string> batches, StringBuilder batch)
		{
			string text = batch.ToString().Trim();
			if (text.Length > 0)
			{
				batches.Add(text);
			}
			// Cleared so the same builder collects the next batch.
			batch.Length = 0;
		}

		private static void AppendBatch(StringBuilder script, string text)
		{
			script.Append(text).Append(Environment.NewLine).Append("GO").Append(Environment.NewLine);
		}

		private static bool IsSecurityObject(IDbObject dbObject)
		{
			return dbObject is SqlLogin || dbObject is SqlUser || dbObject is SqlRole || dbObject is SqlServerRole || dbObject is SqlSchema;
		}

		private static IDbObject FindPair(IDbObject changed, List<IDbObject> targets, HashSet<IDbObject> paired)
		{
			DbObject changedObject = (DbObject)changed;
			// Candidates must be unpaired and have the same ObjectType and Owner, the owner being
			// the database for database-level objects. The enumerable is lazy and is run once for
			// each lookup below.
			IEnumerable<IDbObject> candidates = targets.Where(t => !paired.Contains(t) && t.ObjectType == changed.ObjectType && string.Equals(t.Owner, changed.Owner, StringComparison.OrdinalIgnoreCase));
			// Ids are compared only for an object read from the database, which has an id of 0 or
			// more. For example, a user renamed from a to b keeps id 5 and pairs with target id 5,
			// which yields ALTER USER [a] WITH NAME = [b]. Otherwise the match is by
			// case-insensitive name.
			if (changedObject.ObjectId >= 0 && !changedObject.IsNotCreated)
			{
				IDbObject byId = candidates.FirstOrDefault(t => ((DbObject)t).ObjectId == changedObject.ObjectId);
				if (byId != null)
				{
					return byId;
				}
			}
			return candidates.FirstOrDefault(t => string.Equals(t.Name, changed.Name, StringComparison.OrdinalIgnoreCase));
		}

		private static void Add(List<Statement> statements, int phase, string database, string text)
		{
			statements.Add(new Statement { Phase = phase, Database = database, Text = text });
		}

		private static void AddStatements(List<Statement> statements, IDbObject changed, IDbObject original, bool comparePrivileges)
		{
			if (changed is SqlLogin)
			{
				AddLogin(statements, (SqlLogin)changed, (SqlLogin)original);
			}
			else if (changed is SqlUser)
			{
				AddUser(statements, (SqlUser)changed, (SqlUser)original);
			}
			else if (changed is SqlRole)
			{
				AddRole(statements, (SqlRole)changed, (SqlRole)original);
			}
			else if (changed is SqlServerRole)
			{
				AddServerRole(statements, (SqlServerRole)changed, (SqlServerRole)original);
			}
			else if (changed is SqlSchema)
			{
				AddSchema(statements, (SqlSchema)changed, (SqlSchema)original);
			}
			// Permissions are compared for every principal kind, after the object's own
			// statements.
			DbPrincipal principal = changed as DbPrincipal;
			if (comparePrivileges && principal != null)
			{
				// Logins and server roles are server-level, so their permission statements carry
				// no database.
				string database = changed is SqlLogin || changed is SqlServerRole ? null : changed.Owner;
				DbPrincipal originalPrincipal = original as DbPrincipal;
				// Permissions are taken away before a rename, so under the name the principal has then.
				string formerName = originalPrincipal != null ? originalPrincipal.Name : principal.Name;
				AddPrivileges(statements, database, principal.Name, formerName, principal.SystemPrivileges, originalPrincipal != null ? originalPrincipal.SystemPrivileges : null);
				AddPrivileges(statements, database, principal.Name, formerName, principal.ObjectPrivileges, originalPrincipal != null ? originalPrincipal.ObjectPrivileges : null);
			}
		}

		private static void AddDrop(List<Statement> statements, IDbObject original)
		{
			if (original is SqlLogin)
			{
				// Logins and users are dropped in DropPhase, after memberships and permissions
				// have been taken away.
				Add(statements, DropPhase, null, "DROP LOGIN " + Quote(original.Name));
			}
			else if (original is SqlUser)
			{
				Add(statements, DropPhase, original.Owner, "DROP USER " + Quote(original.Name));
			}
			else if (original is SqlRole && !original.IsSystem)
			{
				// A fixed role is in every database: it is neither dropped nor created.
				Add(statements, DropPhase, original.Owner, (((SqlRole)original).IsApplicationRole ? "DROP APPLICATION ROLE " : "DROP ROLE ") + Quote(original.Name));
			}
			else if (original is SqlSchema)
			{
				// Schemas go before the principals that may own them.
				Add(statements, RevokePhase, original.Owner, "DROP SCHEMA " + Quote(original.Name));
			}
		}

		#region Logins

		private static void AddLogin(List<Statement> statements, SqlLogin login, SqlLogin original)
		{
			// A login cannot change its type, so the old one is dropped and a new one created. The
			// drop runs in DropPhase, before the CREATE in LoginPhase, even when the name is the
			// same.
			if (original != null && original.LoginType != login.LoginType)
			{
				AddDrop(statements, original);
				original = null;
			}
			if (original == null)
			{
				Add(statements, LoginPhase, null, GetCreateLogin(login));
				// A new disabled login needs a separate ALTER after its CREATE.
				if (!login.IsEnabled)
				{
					Add(statements, LoginPhase, null, "ALTER LOGIN " + Quote(login.Name) + " DISABLE");
				}
				return;
			}
			string name = original.Name;
			// The comparison is ordinal, so a change of case alone is scripted too. Every later
			// statement for this login then uses the new name.
			if (!string.Equals(login.Name, original.Name, StringComparison.Ordinal))
			{
				Add(statements, LoginPhase, null, "ALTER LOGIN " + Quote(original.Name) + " WITH NAME = " + Quote(login.Name));
				name = login.Name;
			}
			List<string> options = new List<string>();
			// An empty password means unchanged. A new one is written only for SQL Server logins
			// and only when it differs from the original.
			if (login.LoginType == SqlLoginType.SqlServer && !string.IsNullOrEmpty(login.Password) && login.Password != original.Password)
			{
				options.Add("PASSWORD = " + GetPassword(login) + (string.IsNullOrEmpty(login.OldPassword) ? string.Empty : " OLD_PASSWORD = " + Literal(login.OldPassword)) + (login.PasswordMustBeChanged ? " MUST_CHANGE" : string.Empty));
			}
			if (login.LoginType == SqlLoginType.SqlServer || login.LoginType == SqlLoginType.Windows || login.LoginType == SqlLoginType.External)
			{
				if (!string.IsNullOrEmpty(login.DefaultDatabase) && !string.Equals(login.DefaultDatabase, original.DefaultDatabase, StringComparison.OrdinalIgnoreCase))
				{
					options.Add("DEFAULT_DATABASE = " + Quote(login.DefaultDatabase));
				}
				if (!string.IsNullOrEmpty(login.DefaultLanguage) && !string.Equals(login.DefaultLanguage, original.DefaultLanguage, StringComparison.OrdinalIgnoreCase))
				{
					options.Add("DEFAULT_LANGUAGE = " + Quote(login.DefaultLanguage));
				}
			}
			if (login.LoginType == SqlLoginType.SqlServer)
			{
				if (login.NeedCheckPolicy != original.NeedCheckPolicy)
				{
					options.Add("CHECK_POLICY = " + OnOff(login.NeedCheckPolicy));
				}
				if (login.NeedCheckExpiration != original.NeedCheckExpiration)
				{
					options.Add("CHECK_EXPIRATION = " + OnOff(login.NeedCheckExpiration));
				}
			}
			if (options.Count > 0)
			{
				Add(statements, LoginPhase, null, "ALTER LOGIN " + Quote(name) + " WITH " + string.Join(", ", options));
			}
			// Null and empty compare equal. When the edited login has no credential, the
			// original's is dropped; otherwise the new one is added.
			if (!string.Equals(login.CredentialName ?? string.Empty, original.CredentialName ?? string.Empty, StringComparison.OrdinalIgnoreCase))
			{
				Add(statements, LoginPhase, null, "ALTER LOGIN " + Quote(name) + (string.IsNullOrEmpty(login.CredentialName) ? " DROP CREDENTIAL " + Quote(original.CredentialName) : " ADD CREDENTIAL " + Quote(login.CredentialName)));
			}
			if (login.IsEnabled != original.IsEnabled)
			{
				Add(statements, LoginPhase, null, "ALTER LOGIN " + Quote(name) + (login.IsEnabled ? " ENABLE" : " DISABLE"));
			}
		}

		/// <summary>
		/// The password as a literal, or its hash (0x...) followed by HASHED.
		/// </summary>
		private static string GetPassword(SqlLogin login)
		{
			return login.IsPasswordHashed ? login.Password + " HASHED" : Literal(login.Password);
		}

		private static string GetCreateLogin(SqlLogin login)
		{
			StringBuilder text = new StringBuilder("CREATE LOGIN ").Append(Quote(login.Name));
			List<string> options = new List<string>();
			switch (login.LoginType)
			{
				case SqlLoginType.Windows:
					text.Append(" FROM WINDOWS");
					break;
				case SqlLoginType.Certificate:
					text.Append(" FROM CERTIFICATE ").Append(Quote(login.SourceName));
					break;
				case SqlLoginType.AsymmetricKey:
					text.Append(" FROM ASYMMETRIC KEY ").Append(Quote(login.SourceName));
					break;
				case SqlLoginType.External:
					text.Append(" FROM EXTERNAL PROVIDER");
					break;
				default:
					// SQL Server logins, and any type not listed above, are created with a
					// password.
					options.Add("PASSWORD = " + GetPassword(login) + (login.PasswordMustBeChanged ? " MUST_CHANGE" : string.Empty));
					break;
			}
			// Only these three types take a default database and language.
			if (login.LoginType == SqlLoginType.SqlServer || login.LoginType == SqlLoginType.Windows || login.LoginType == SqlLoginType.External)
			{
				if (!string.IsNullOrEmpty(login.DefaultDatabase))
				{
					options.Add("DEFAULT_DATABASE = " + Quote(login.DefaultDatabase));
				}
				if (!string.IsNullOrEmpty(login.DefaultLanguage))
				{
					options.Add("DEFAULT_LANGUAGE = " + Quote(login.DefaultLanguage));
				}
			}
			if (login.LoginType == SqlLoginType.SqlServer)
			{
				options.Add("CHECK_EXPIRATION = " + OnOff(login.NeedCheckExpiration));
				options.Add("CHECK_POLICY = " + OnOff(login.NeedCheckPolicy));
				if (!string.IsNullOrEmpty(login.CredentialName))
				{
					options.Add("CREDENTIAL = " + Quote(login.CredentialName));
				}
			}
			if (options.Count > 0)
			{
				text.Append(" WITH ").Append(string.Join(", ", options));
			}
			return text.ToString();
		}

		#endregion

		#region Users

		private static void AddUser(List<Statement> statements, SqlUser user, SqlUser original)
		{
			string database = user.Owner;
			if (original == null)
			{
				Add(statements, PrincipalPhase, database, GetCreateUser(user));
				return;
			}
			List<string> options = new List<string>();
			// The rename goes into the same ALTER USER, which still names the user by its original
			// name.
			if (!string.Equals(user.Name, original.Name, StringComparison.Ordinal))
			{
				options.Add("NAME = " + Quote(user.Name));
			}
			if (!string.Equals(user.DefaultSchema ?? string.Empty, original.DefaultSchema ?? string.Empty, StringComparison.OrdinalIgnoreCase))
			{
				options.Add("DEFAULT_SCHEMA = " + (string.IsNullOrEmpty(user.DefaultSchema) ? "NULL" : Quote(user.DefaultSchema)));
			}
			// An empty login name writes nothing, so a user is never unmapped from its login here.
			if (!string.IsNullOrEmpty(user.LoginName) && !string.Equals(user.LoginName, original.LoginName, StringComparison.OrdinalIgnoreCase))
			{
				options.Add("LOGIN = " + Quote(user.LoginName));
			}
			if (!string.IsNullOrEmpty(user.Password) && user.Password != original.Password)
			{
				options.Add("PASSWORD = " + Literal(user.Password) + (string.IsNullOrEmpty(user.OldPassword) ? string.Empty : " OLD_PASSWORD = " + Literal(user.OldPassword)));
			}
			if (!string.Equals(user.DefaultLanguage ?? string.Empty, original.DefaultLanguage ?? string.Empty, StringComparison.OrdinalIgnoreCase))
			{
				// Clearing the language writes NONE, just as clearing the schema above writes
				// NULL.
				options.Add("DEFAULT_LANGUAGE = " + (string.IsNullOrEmpty(user.DefaultLanguage) ? "NONE" : Quote(user.DefaultLanguage)));
			}
			if (user.AllowEncryptedValueModifications != original.AllowEncryptedValueModifications)
			{
				options.Add("ALLOW_ENCRYPTED_VALUE_MODIFICATIONS = " + OnOff(user.AllowEncryptedValueModifications));
			}
			if (options.Count > 0)
			{
				Add(statements, PrincipalPhase, database, "ALTER USER " + Quote(original.Name) + " WITH " + string.Join(", ", options));
			}
		}

		private static string GetCreateUser(SqlUser user)
		{
			StringBuilder text = new StringBuilder("CREATE USER ").Append(Quote(user.Name));
			List<string> options = new List<string>();
			// Certificate and key users are created without DEFAULT_SCHEMA.
			bool withSchema = true;
			if (!string.IsNullOrEmpty(user.LoginName))
			{
				text.Append(" FOR LOGIN ").Append(Quote(user.LoginName));
			}
			else if (!string.IsNullOrEmpty(user.CertificateName))
			{
				text.Append(" FOR CERTIFICATE ").Append(Quote(user.CertificateName));
				withSchema = false;
			}
			else if (!string.IsNullOrEmpty(user.AsymmetricKey))
			{
				text.Append(" FOR ASYMMETRIC KEY ").Append(Quote(user.AsymmetricKey));
				withSchema = false;
			}
			else
			{
				// With no login, certificate or key, the authentication type decides. None and
				// SchemaOnly fall to the default and give WITHOUT LOGIN.
				switch (user.AutentificationType)
				{
					case AutentificationType.WithPassword:
						options.Add("PASSWORD = " + Literal(user.Password));
						if (!string.IsNullOrEmpty(user.DefaultLanguage))
						{
							options.Add("DEFAULT_LANGUAGE = " + Quote(user.DefaultLanguage));
						}
						break;
					case AutentificationType.WindowsUser:
						break;
					case AutentificationType.AzureActiveDirectoryUser:
						text.Append(" FROM EXTERNAL PROVIDER");
						break;
					default:
						text.Append(" WITHOUT LOGIN");
						break;
				}
			}
			if (withSchema && !string.IsNullOrEmpty(user.DefaultSchema))
			{
				// Placed first in the WITH list, ahead of the password.
				options.Insert(0, "DEFAULT_SCHEMA = " + Quote(user.DefaultSchema));
			}
			if (user.AllowEncryptedValueModifications)
			{
				options.Add("ALLOW_ENCRYPTED_VALUE_MODIFICATIONS = ON");
			}
			if (options.Count > 0)
			{
				text.Append(" WITH ").Append(string.Join(", ", options));
			}
			return text.ToString();
		}

		#endregion

		#region Roles

		private static void AddRole(List<Statement> statements, SqlRole role, SqlRole original)
		{
			string database = role.Owner;
			string name = role.Name;
			if (original == null)
			{
				if (role.IsApplicationRole)
				{
					// The password is always written; when it is null, Literal gives N''.
					List<string> options = new List<string> { "PASSWORD = " + Literal(role.Password) };
					if (!string.IsNullOrEmpty(role.DefaultSchema))
					{
						options.Add("DEFAULT_SCHEMA = " + Quote(role.DefaultSchema));
					}
					Add(statements, PrincipalPhase, database, "CREATE APPLICATION ROLE " + Quote(role.Name) + " WITH " + string.Join(", ", options));
				}
				else if (!role.IsSystem)
				{
					Add(statements, PrincipalPhase, database, "CREATE ROLE " + Quote(role.Name) + (string.IsNullOrEmpty(role.PrincipalName) ? string.Empty : " AUTHORIZATION " + Quote(role.PrincipalName)));
				}
			}
			else if (role.IsApplicationRole)
			{
				List<string> options = new List<string>();
				if (!string.Equals(role.Name, original.Name, StringComparison.Ordinal))
				{
					options.Add("NAME = " + Quote(role.Name));
				}
				if (!string.IsNullOrEmpty(role.Password) && role.Password != original.Password)
				{
					options.Add("PASSWORD = " + Literal(role.Password));
				}
				if (!string.Equals(role.DefaultSchema ?? string.Empty, original.DefaultSchema ?? string.Empty, StringComparison.OrdinalIgnoreCase))
				{
					// Clearing the default schema writes dbo.
					options.Add("DEFAULT_SCHEMA = " + Quote(string.IsNullOrEmpty(role.DefaultSchema) ? "dbo" : role.DefaultSchema));
				}
				if (options.Count > 0)
				{
					Add(statements, PrincipalPhase, database, "ALTER APPLICATION ROLE " + Quote(original.Name) + " WITH " + string.Join(", ", options));
				}
			}
			else
			{
				// Both statements are added to PrincipalPhase in this order, so ALTER
				// AUTHORIZATION runs after the rename and can use the new name.
				if (!string.Equals(role.Name, original.Name, StringComparison.Ordinal))
				{
					Add(statements, PrincipalPhase, database, "ALTER ROLE " + Quote(original.Name) + " WITH NAME = " + Quote(role.Name));
				}
				if (!string.IsNullOrEmpty(role.PrincipalName) && !string.Equals(role.PrincipalName, original.PrincipalName, StringComparison.OrdinalIgnoreCase))
				{
					Add(statements, PrincipalPhase, database, "ALTER AUTHORIZATION ON ROLE::" + Quote(role.Name) + " TO " + Quote(role.PrincipalName));
				}
			}
			if (!role.IsApplicationRole)
			{
				// ALTER ROLE syntax is used when server information is missing, the version number
				// is at least 11000000, or the server is Azure. Otherwise the sp_addrolemember
				// procedures are used.
				bool alterRole = role.ServerInformation == null || role.ServerInformation.ServerVersionNumber >= 11000000 || role.ServerInformation.GetProperty<bool>("IsSqlAzure");
				// Members leave before a rename, so under the name the role has then.
				string formerName = original != null ? original.Name : name;
				// Additions run in MemberPhase, after any rename, under the new name. Removals run
				// in RevokePhase, before it, under the former name.
				AddMembers(statements, database, role.RoleMembers, original != null ? original.RoleMembers : null,
					member => alterRole ? "ALTER ROLE " + Quote(name) + " ADD MEMBER " + Quote(member) : "EXEC sp_addrolemember " + Literal(name) + ", " + Literal(member),
					member => alterRole ? "ALTER ROLE " + Quote(formerName) + " DROP MEMBER " + Quote(member) : "EXEC sp_droprolemember " + Literal(formerName) + ", " + Literal(member));
			}
		}

		private static void AddServerRole(List<Statement> statements, SqlServerRole role, SqlServerRole original)
		{
			// Server roles are not made or dropped here: the login pages give both sides the same
			// roles, so only their members differ.
			string name = role.Name;
			// Same choice of syntax as for database roles, without the Azure case.
			bool alterRole = role.ServerInformation == null || role.ServerInformation.ServerVersionNumber >= 11000000;
			AddMembers(statements, null, role.RoleMembers, original != null ? original.RoleMembers : null,
				member => alterRole ? "ALTER SERVER ROLE " + Quote(name) + " ADD MEMBER " + Quote(member) : "EXEC sp_addsrvrolemember " + Literal(member) + ", " + Literal(name),
				member => alterRole ? "ALTER SERVER ROLE " + Quote(name) + " DROP MEMBER " + Quote(member) : "EXEC sp_dropsrvrolemember " + Literal(member) + ", " + Literal(name));
		}

		private static void AddMembers(List<Statement> statements, string database, IList<RoleMember> members, IList<RoleMember> originalMembers, Func<string, string> add, Func<string, string> drop)
		{
			// Names are compared case-insensitively and duplicates collapse. For example, before
			// {a, b} and now {B, c} yields a drop of a and an add of c.
			HashSet<string> now = new HashSet<string>(members.Select(m => m.Name), StringComparer.OrdinalIgnoreCase);
			HashSet<string> before = new HashSet<string>((originalMembers ?? new List<RoleMember>()).Select(m => m.Name), StringComparer.OrdinalIgnoreCase);
			foreach (string member in before.Where(m => !now.Contains(m)))
			{
				Add(statements, RevokePhase, database, drop(member));
			}
			foreach (string member in now.Where(m => !before.Contains(m)))
			{
				Add(statements, MemberPhase, database, add(member));
			}
		}

		#endregion

		#region Schemas

		private static void AddSchema(List<Statement> statements, SqlSchema schema, SqlSchema original)
		{
			string database = schema.Owner;
			// A schema cannot be renamed here, so it is dropped and created again. The DROP SCHEMA
			// runs in RevokePhase and the CREATE SCHEMA in SchemaPhase.
			if (original != null && !string.Equals(schema.Name, original.Name, StringComparison.Ordinal))
			{
				AddDrop(statements, original);
				original = null;
			}
			if (original == null)
			{
				Add(statements, SchemaPhase, database, "CREATE SCHEMA " + Quote(schema.Name) + (string.IsNullOrEmpty(schema.PrincipalName) ? string.Empty : " AUTHORIZATION " + Quote(schema.PrincipalName)));
			}
			else if (!string.IsNullOrEmpty(schema.PrincipalName) && !string.Equals(schema.PrincipalName, original.PrincipalName, StringComparison.OrdinalIgnoreCase))
			{
				Add(statements, SchemaPhase, database, "ALTER AUTHORIZATION ON SCHEMA::" + Quote(schema.Name) + " TO " + Quote(schema.PrincipalName));
			}
		}

		#endregion

		#region Permissions

		private static void AddPrivileges(List<Statement> statements, string database, string grantee, string formerGrantee, PrivilegeCollection privileges, PrivilegeCollection originalPrivileges)
		{
			// Original privileges are keyed by Privilege.Key. Those in state None are ignored, and
			// the last one with a duplicate key wins.
			Dictionary<string, Privilege> before = new Dictionary<string, Privilege>();
			foreach (Privilege privilege in originalPrivileges ?? new PrivilegeCollection())
			{
				if (GetState(privilege) != SqlPrivilegeState.None)
				{
					before[privilege.Key] = privilege;
				}
			}
			HashSet<string> seen = new HashSet<string>();
			foreach (Privilege privilege in privileges)
			{
				string key = privilege.Key;
				// A duplicate key in the edited list is skipped, so the first privilege with that
				// key wins.
				if (!seen.Add(key))
				{
					continue;
				}
				SqlPrivilegeState state = GetState(privilege);
				Privilege old;
				SqlPrivilegeState oldState = before.TryGetValue(key, out old) ? GetState(old) : SqlPrivilegeState.None;
				if (state == oldState)
				{
					continue;
				}
				string permission = privilege.Name + (string.IsNullOrEmpty(privilege.Column) ? string.Empty : " (" + Quote(privilege.Column) + ")");
				string securable = GetSecurable(privilege);
				switch (state)
				{
					case SqlPrivilegeState.None:
						// CASCADE is added when the grant option was held, so grants made through
						// it go as well.
						Add(statements, RevokePhase, database, "REVOKE " + permission + securable + " FROM " + Quote(formerGrantee) + (oldState == SqlPrivilegeState.GrantedWithOption ? " CASCADE" : string.Empty));
						break;
					case SqlPrivilegeState.Granted:
						// Going from GrantedWithOption to Granted only takes away the grant
						// option. Going from None or Denied to Granted issues a GRANT.
						if (oldState == SqlPrivilegeState.GrantedWithOption)
						{
							Add(statements, RevokePhase, database, "REVOKE GRANT OPTION FOR " + permission + securable + " FROM " + Quote(formerGrantee) + " CASCADE");
						}
						else
						{
							Add(statements, GrantPhase, database, "GRANT " + permission + securable + " TO " + Quote(grantee));
						}
						break;
					case SqlPrivilegeState.GrantedWithOption:
						Add(statements, GrantPhase, database, "GRANT " + permission + securable + " TO " + Quote(grantee) + " WITH GRANT OPTION");
						break;
					case SqlPrivilegeState.Denied:
						// CASCADE again when a grant option held before is replaced by a DENY.
						Add(statements, GrantPhase, database, "DENY " + permission + securable + " TO " + Quote(grantee) + (oldState == SqlPrivilegeState.GrantedWithOption ? " CASCADE" : string.Empty));
						break;
				}
			}
			// An original privilege missing from the edited list is revoked, just as one set to
			// None would be.
			foreach (KeyValuePair<string, Privilege> pair in before.Where(p => !seen.Contains(p.Key)))
			{
				Privilege privilege = pair.Value;
				string permission = privilege.Name + (string.IsNullOrEmpty(privilege.Column) ? string.Empty : " (" + Quote(privilege.Column) + ")");
				Add(statements, RevokePhase, database, "REVOKE " + permission + GetSecurable(privilege) + " FROM " + Quote(formerGrantee) + (GetState(privilege) == SqlPrivilegeState.GrantedWithOption ? " CASCADE" : string.Empty));
			}
		}

		/// <summary>
		/// A privilege that is not a SQL privilege has no Denied or None: AdminOption chooses
		/// between GrantedWithOption and Granted.
		/// </summary>
		private static SqlPrivilegeState GetState(Privilege privilege)
		{
			ISqlPrivilege sqlPrivilege = privilege as ISqlPrivilege;
			if (sqlPrivilege == null)
			{
				return privilege.AdminOption ? SqlPrivilegeState.GrantedWithOption : SqlPrivilegeState.Granted;
			}
			return sqlPrivilege.State;
		}

		private static string GetSecurable(Privilege privilege)
		{
			// For schema privileges ObjectName holds the schema name. A privilege with no object
			// name is database-level and gets no ON. For example, SELECT on column c of dbo.T
			// gives SELECT ([c]) ON [dbo].[T].
			if (string.Equals(privilege.ObjectType, "Schema", StringComparison.OrdinalIgnoreCase))
			{
				return " ON SCHEMA::" + Quote(privilege.ObjectName);
			}
			if (string.IsNullOrEmpty(privilege.ObjectName))
			{
				return string.Empty;
			}
			return " ON " + (string.IsNullOrEmpty(privilege.ObjectOwner) ? string.Empty : Quote(privilege.ObjectOwner) + ".") + Quote(privilege.ObjectName);
		}

		#endregion

		private static string OnOff(bool value)
		{
			return value ? "ON" : "OFF";
		}
	}
}

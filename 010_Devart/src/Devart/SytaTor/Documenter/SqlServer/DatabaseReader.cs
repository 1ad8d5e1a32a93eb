/*
 * Turns each row of the databases query into a SqlDatabaseModel and adds it to the context under
 * the server root model. GetQuery picks the query text by server kind. Read maps one row, and
 * columns missing from the chosen query fall back to defaults.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Reads the databases of the server (sys.databases, sysdatabases before 2005): name,
	/// owner, creation date, compatibility level, collation, recovery model, read-only and
	/// whether it is a system database.
	/// </summary>
	internal class DatabaseReader : ServerReaderBase
	{
		public DatabaseReader()
			: base("Databases")
		{
		}

		public override string Database
		{
			// Returns null, so this reader names no database.
			get { return null; }
		}

		public override string GetQuery(string contextDB)
		{
			// Azure is tested first, then versions from newest to oldest, so a server passing
			// several tests gets the newest matching query. Databases2000 is the fallback.
			if (IsAzure())
				return Queries.DatabasesAzure;
			if (IsSql2012())
				return Queries.Databases2012;
			if (IsSql2008())
				return Queries.Databases2008;
			if (IsSql2005())
				return Queries.Databases2005;
			return Queries.Databases2000;
		}

		public override void Read(IDataReader reader)
		{
			var database = new SqlDatabaseModel(new ObjectModelName(Context.NameConverter, null), GetModelOwner());
			// name has no default, so every query must return it. The other columns use GetValue
			// defaults.
			database.Name = reader.GetString(reader.GetOrdinal("name"));
			int id = reader.GetValue<int>("database_id", 0);
			// database_id 1 to 4 counts as system. A missing column gives 0, which is not system.
			database.IsSystem = id > 0 && id <= 4;
			database.CreateDate = reader.GetValue<DateTime>("create_date", DateTime.MinValue);
			database.CompatibilityLevel = reader.GetValue<int>("compatibility_level", 0);
			database.Collation = reader.GetValue<string>("collation_name", null);
			database.RecoveryModel = reader.GetValue<string>("recovery", null);
			database.IsReadOnly = reader.GetValue<bool>("is_read_only", false);
			// A missing user_access_desc reads as MULTI_USER.
			database.UserAccess = reader.GetValue<string>("user_access_desc", "MULTI_USER");
			database.Status = ReadStatus(reader);
			string owner = reader.GetValue<string>("principal_name", null);
			// Owner is set only for a non-empty principal_name, as a Login reference.
			if (!string.IsNullOrEmpty(owner))
				database.Owner = new DbObjectReference { Name = owner, ObjectType = DbObjectType.Login };
			IDbObjectModel server = Context.GetRootModel(DbObjectType.Server);
			// With no server root model, the parent reference has a null name and a null object.
			database.Parent = new DbObjectReference { Name = server != null ? server.Name : null, ObjectType = DbObjectType.Server, Object = server };
			Context.AddModel(database);
		}

		/// <summary>
		/// The database's state from the query's is_offline, is_restoring, ... flags (the state
		/// column itself before 2005); ONLINE when none is set.
		/// </summary>
		private static string ReadStatus(IDataReader reader)
		{
			string[][] states =
			{
				new[] { "is_offline", "OFFLINE" },
				new[] { "is_restoring", "RESTORING" },
				new[] { "is_recovering", "RECOVERING" },
				new[] { "is_recovery_pending", "RECOVERY_PENDING" },
				new[] { "is_suspect", "SUSPECT" },
				new[] { "is_emergency", "EMERGENCY" },
			};
			// The first set flag wins, in the listed order: a row with both is_offline and
			// is_suspect reports OFFLINE. Missing columns read as false.
			foreach (string[] state in states)
			{
				if (reader.GetValue<bool>(state[0], false))
					return state[1];
			}
			return "ONLINE";
		}
	}
}

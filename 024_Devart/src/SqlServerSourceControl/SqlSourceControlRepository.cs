/*
 * Builds the list of database objects that source control compares, using models from the object
 * repository. Each root database model whose name matches DatabaseName becomes a SqlDatabase
 * carrying the stored edition. Its database-level members and its schemas with their members are
 * converted, system objects are dropped, and the results are appended to one shared list. The
 * objects may then be decrypted, after which a security object that includes loose permissions is
 * attached and application roles are regrouped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SourceControl;
using Devart.Shell;
using Devart.Shell.Common;

namespace SqlServerSourceControl
{
	internal class SqlSourceControlRepository : SourceControlRepository
	{
		public SqlSourceControlRepository(IObjectRepository repository, IDataConnectionSupport connectionSupport, IServerInformation serverInformation, IDatabase database) : base(repository, serverInformation, database, ServiceManager.GetContainer(Constants.SqlProviderId))
		{
			this.connectionSupport = connectionSupport;
			// Null when the passed database is not a SqlDatabase; the value is copied onto each
			// database object built later.
			this.edition = (database as SqlDatabase)?.Edition;
		}

		private string DatabaseEdition
		{
			get
			{
				return this.edition;
			}
		}

		protected override IList<IDbObject> GetDbObjects(ITextCache textCache)
		{
			Tracer.WriteInfoLine("Source Control ComparisonUtils.GetDbObjects is started");
			List<IDbObject> objects = new List<IDbObject>();
			foreach (IDbObjectModel databaseModel in base.Repository.GetRootObjects(DbObjectType.Database))
			{
				// A zero result from the name converter means the names match. With no match the
				// returned list is empty, and several matches all feed the same list.
				if (this.nameConverter.Compare(databaseModel.Name, base.DatabaseName, ValidateOptions.BindDropNames) == 0)
				{
					SqlDatabase sqlDatabase = (SqlDatabase)this.dbObjectTransformer.ToDbObjectFromModel(databaseModel, base.ServerInformation);
					sqlDatabase.Edition = this.DatabaseEdition;
					this.AddDatabaseObjects(databaseModel, sqlDatabase, objects, base.ServerInformation, this.dbObjectTransformer, this.systemObjectChecker, textCache);
					this.AddSchemaObjects(databaseModel, sqlDatabase, objects, base.ServerInformation, this.dbObjectTransformer, this.systemObjectChecker, textCache);
					// Decryption runs only when a decryptor is registered and the database has
					// connection support, and it covers every object gathered so far.
					if (this.container.IsRegistered<ISourceObjectDecryptor>() && sqlDatabase.ConnectionSupport != null)
					{
						this.container.Resolve<ISourceObjectDecryptor>().DecryptObjects(sqlDatabase.Name, objects, sqlDatabase.ConnectionSupport);
					}
					// Runs after decryption, so security works on the final object list.
					this.ApplySecurity(sqlDatabase, objects, databaseModel);
				}
			}
			Tracer.WriteInfoLine("Source Control ComparisonUtils.GetDbObjects is done");
			return objects;
		}

		private void ApplySecurity(IDbObject database, IList<IDbObject> objects, IDbObjectModel databaseModel)
		{
			IDictionary<string, IList<IDbObject>> objectsByType = DbObjectUtils.GroupByType(objects);
			SqlPrincipalSecurity security = new SqlPrincipalSecurity(this.container, this.connectionSupport, this.connectionSupport.ServerInformation);
			security.Fill(objectsByType);
			// Only permissions whose grantee has no loaded model object but whose target does
			// become extra principals. They are added before the fast lookup is enabled, so they
			// are included in it.
			security.AddPermissions(from p in databaseModel.Members.GetMembersOfType(DbObjectType.Permission).OfType<SqlPermissionModel>()
			where p.Grantee.Object == null && p.Target?.Object != null
			select p);
			security.EnableFastObjectPrivilegesAccess();
			((SqlDatabase)database).Security = security;
			IList<IDbObject> databaseRoles;
			if (objectsByType.TryGetValue("DatabaseRole", out databaseRoles))
			{
				// Application roles filed under DatabaseRole are moved to an ApplicationRole
				// group. For a DatabaseRole group holding role r1 and application role a1, the
				// result is DatabaseRole [r1] and ApplicationRole [a1].
				IList<IDbObject> applicationRoles = (from n in databaseRoles
				where n.ObjectType == "ApplicationRole"
				select n).ToList<IDbObject>();
				if (applicationRoles != null && applicationRoles.Count > 0)
				{
					if (!objectsByType.ContainsKey("ApplicationRole"))
					{
						objectsByType["ApplicationRole"] = new List<IDbObject>();
					}
					foreach (IDbObject role in applicationRoles)
					{
						objectsByType["DatabaseRole"].Remove(role);
						objectsByType["ApplicationRole"].Add(role);
					}
				}
			}
			// Receives the grouping after the application-role move.
			SqlDbObjectUtils.UpdateVersionigTable(objectsByType);
		}

		private void AddDatabaseObjects(IDbObjectModel databaseModel, IDbObject database, List<IDbObject> objects, IServerInformation serverInformation, IDbObjectTransformer transformer, ISystemObjectChecker systemChecker, ITextCache textCache)
		{
			// Lists the database-scoped kinds. Each matching member is created with the text cache
			// and tied to the database unless it is a system object.
			DbObjectType mask = DbObjectType.Trigger | DbObjectType.DdlTrigger | DbObjectType.Assembly | DbObjectType.FulltextCatalog | DbObjectType.MessageType | DbObjectType.Queue | DbObjectType.Contract | DbObjectType.Service | DbObjectType.Route | DbObjectType.RemoteServiceBinding | DbObjectType.EventNotification | DbObjectType.FulltextStoplist | DbObjectType.PartitionScheme | DbObjectType.PartitionFunction | DbObjectType.User | DbObjectType.ApplicationRole | DbObjectType.DatabaseRole | DbObjectType.SearchPropertyList | DbObjectType.BrokerPriority | DbObjectType.ColumnMasterKey | DbObjectType.ColumnEncryptionKey;
			foreach (IDbObjectModel model in databaseModel.Members.GetMembersByMask(mask))
			{
				IDbObject dbObject = CreateDbObject(model, transformer, serverInformation, textCache);
				if (!systemChecker.IsSystemObject(dbObject))
				{
					((DbObject)dbObject).Database = (database as IDatabase);
					objects.Add(dbObject);
				}
			}
		}

		private void AddSchemaObjects(IDbObjectModel databaseModel, IDbObject database, List<IDbObject> objects, IServerInformation serverInformation, IDbObjectTransformer transformer, ISystemObjectChecker systemChecker, ITextCache textCache)
		{
			foreach (IDbObjectModel schemaModel in databaseModel.Members.GetMembersOfType(DbObjectType.Schema))
			{
				IDbObject dbObject = CreateDbObject(schemaModel, transformer, serverInformation, textCache);
				// A schema is listed only when it has a Location and is not a system object, but
				// its members are scanned either way.
				if (schemaModel.Location != null && !systemChecker.IsSystemObject(dbObject))
				{
					objects.Add(dbObject);
				}
				// XOR flips the bits for extended properties, triggers, unique keys, indexes and
				// columns in All; when All covers them, those kinds are left out of this member
				// scan.
				DbObjectType mask = DbObjectType.All ^ DbObjectType.ExtendedProperty ^ DbObjectType.Trigger ^ DbObjectType.UniqueKey ^ DbObjectType.Index ^ DbObjectType.Column;
				IList<IDbObjectModel> membersByMask = schemaModel.Members.GetMembersByMask(mask);
				List<IDbObject> schemaObjects = (membersByMask.Count > 0) ? new List<IDbObject>(membersByMask.Count) : new List<IDbObject>();
				foreach (IDbObjectModel memberModel in membersByMask)
				{
					// Members are converted directly rather than through CreateDbObject, so they
					// do not receive the text cache.
					dbObject = transformer.ToDbObjectFromModel(memberModel, serverInformation);
					if (!systemChecker.IsSystemObject(dbObject))
					{
						((DbObject)dbObject).Database = (database as IDatabase);
						schemaObjects.Add(dbObject);
					}
				}
				objects.AddRange(schemaObjects);
			}
		}

		private static IDbObject CreateDbObject(IDbObjectModel model, IDbObjectTransformer transformer, IServerInformation serverInformation, ITextCache textCache)
		{
			// Attaches the shared text cache only to objects that implement ISupportTextCache.
			IDbObject dbObject = transformer.ToDbObjectFromModel(model, serverInformation);
			ISupportTextCache supportTextCache = dbObject as ISupportTextCache;
			if (supportTextCache != null)
			{
				supportTextCache.SetTextCache(textCache);
			}
			return dbObject;
		}

		private readonly IDataConnectionSupport connectionSupport;

		private readonly string edition;
	}
}

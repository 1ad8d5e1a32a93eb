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
			List<IDbObject> list = new List<IDbObject>();
			foreach (IDbObjectModel dbObjectModel in base.Repository.GetRootObjects(DbObjectType.Database))
			{
				// Only the repository root whose name matches the target database under the given
				// validation options is rebuilt; other roots are skipped.
				if (this.nameConverter.Compare(dbObjectModel.Name, base.DatabaseName, ValidateOptions.BindDropNames) == 0)
				{
					SqlDatabase sqlDatabase = (SqlDatabase)this.dbObjectTransformer.ToDbObjectFromModel(dbObjectModel, base.ServerInformation);
					// Edition comes from the live database, since the stored model is not used to
					// supply it.
					sqlDatabase.Edition = this.DatabaseEdition;
					this.AddDatabaseObjects(dbObjectModel, sqlDatabase, list, base.ServerInformation, this.dbObjectTransformer, this.systemObjectChecker, textCache);
					this.AddSchemaObjects(dbObjectModel, sqlDatabase, list, base.ServerInformation, this.dbObjectTransformer, this.systemObjectChecker, textCache);
					// Decryption runs only when a decryptor is registered and the database has a
					// connection, and before security so permissions see final objects.
					if (this.container.IsRegistered<ISourceObjectDecryptor>() && sqlDatabase.ConnectionSupport != null)
					{
						this.container.Resolve<ISourceObjectDecryptor>().DecryptObjects(sqlDatabase.Name, list, sqlDatabase.ConnectionSupport);
					}
					this.ApplySecurity(sqlDatabase, list, dbObjectModel);
				}
			}
			Tracer.WriteInfoLine("Source Control ComparisonUtils.GetDbObjects is done");
			return list;
		}

		private void ApplySecurity(IDbObject dbObject, IList<IDbObject> result, IDbObjectModel databaseObjectModel)
		{
			IDictionary<string, IList<IDbObject>> dictionary = DbObjectUtils.GroupByType(result);
			SqlPrincipalSecurity security = new SqlPrincipalSecurity(this.container, this.connectionSupport, this.connectionSupport.ServerInformation);
			security.Fill(dictionary);
			// Only permissions whose grantee has no matching object but whose target does are
			// turned into standalone principals; the rest are covered by Fill.
			security.AddPermissions(from p in databaseObjectModel.Members.GetMembersOfType(DbObjectType.Permission).OfType<SqlPermissionModel>()
			where p.Grantee.Object == null && p.Target?.Object != null
			select p);
			// Must follow AddPermissions so the standalone principals are included in the fast
			// lookup.
			security.EnableFastObjectPrivilegesAccess();
			((SqlDatabase)dbObject).Security = security;
			IList<IDbObject> list;
			if (dictionary.TryGetValue("DatabaseRole", out list))
			{
				// Application roles stored under DatabaseRole are moved to their own group so
				// later steps see them under the right type.
				IList<IDbObject> list2 = (from n in list
				where n.ObjectType == "ApplicationRole"
				select n).ToList<IDbObject>();
				if (list2 != null && list2.Count > 0)
				{
					if (!dictionary.ContainsKey("ApplicationRole"))
					{
						// Created on demand because GroupByType only makes keys for types that
						// occur.
						dictionary["ApplicationRole"] = new List<IDbObject>();
					}
					foreach (IDbObject dbObject2 in list2)
					{
						dictionary["DatabaseRole"].Remove(dbObject2);
						dictionary["ApplicationRole"].Add(dbObject2);
					}
				}
			}
			SqlDbObjectUtils.UpdateVersionigTable(dictionary);
		}

		private void AddDatabaseObjects(IDbObjectModel databaseObjectModel, IDbObject dbObject, List<IDbObject> result, IServerInformation serverInformation, IDbObjectTransformer transformer, ISystemObjectChecker systemChecker, ITextCache textCache)
		{
			// Database-level object kinds loaded directly under the database, not under a schema.
			DbObjectType dbObjectType = DbObjectType.Trigger | DbObjectType.DdlTrigger | DbObjectType.Assembly | DbObjectType.FulltextCatalog | DbObjectType.MessageType | DbObjectType.Queue | DbObjectType.Contract | DbObjectType.Service | DbObjectType.Route | DbObjectType.RemoteServiceBinding | DbObjectType.EventNotification | DbObjectType.FulltextStoplist | DbObjectType.PartitionScheme | DbObjectType.PartitionFunction | DbObjectType.User | DbObjectType.ApplicationRole | DbObjectType.DatabaseRole | DbObjectType.SearchPropertyList | DbObjectType.BrokerPriority | DbObjectType.ColumnMasterKey | DbObjectType.ColumnEncryptionKey;
			foreach (IDbObjectModel dbObjectModel in databaseObjectModel.Members.GetMembersByMask(dbObjectType))
			{
				IDbObject dbObject2 = CreateDbObject(dbObjectModel, transformer, serverInformation, textCache);
				if (!systemChecker.IsSystemObject(dbObject2))
				{
					((DbObject)dbObject2).Database = (dbObject as IDatabase);
					result.Add(dbObject2);
				}
			}
		}

		private void AddSchemaObjects(IDbObjectModel databaseObjectModel, IDbObject dbObject, List<IDbObject> result, IServerInformation serverInformation, IDbObjectTransformer transformer, ISystemObjectChecker systemChecker, ITextCache textCache)
		{
			foreach (IDbObjectModel dbObjectModel in databaseObjectModel.Members.GetMembersOfType(DbObjectType.Schema))
			{
				IDbObject dbObject2 = CreateDbObject(dbObjectModel, transformer, serverInformation, textCache);
				// A schema is listed only when it has a stored location, but its members are still
				// read either way.
				if (dbObjectModel.Location != null && !systemChecker.IsSystemObject(dbObject2))
				{
					result.Add(dbObject2);
				}
				// All types except these child kinds; columns, indexes, unique keys, triggers and
				// extended properties are expected to come with their parent objects.
				DbObjectType dbObjectType = DbObjectType.All ^ DbObjectType.ExtendedProperty ^ DbObjectType.Trigger ^ DbObjectType.UniqueKey ^ DbObjectType.Index ^ DbObjectType.Column;
				IList<IDbObjectModel> membersByMask = dbObjectModel.Members.GetMembersByMask(dbObjectType);
				List<IDbObject> list = (membersByMask.Count > 0) ? new List<IDbObject>(membersByMask.Count) : new List<IDbObject>();
				foreach (IDbObjectModel dbObjectModel2 in membersByMask)
				{
					// Schema members go straight through the transformer and get no text cache,
					// unlike objects made by CreateDbObject.
					dbObject2 = transformer.ToDbObjectFromModel(dbObjectModel2, serverInformation);
					if (!systemChecker.IsSystemObject(dbObject2))
					{
						((DbObject)dbObject2).Database = (dbObject as IDatabase);
						list.Add(dbObject2);
					}
				}
				result.AddRange(list);
			}
		}

		private static IDbObject CreateDbObject(IDbObjectModel databaseObjectModel, IDbObjectTransformer transformer, IServerInformation serverInformation, ITextCache textCache)
		{
			IDbObject dbObject = transformer.ToDbObjectFromModel(databaseObjectModel, serverInformation);
			// The text cache is attached only to objects that support it; others are returned as
			// is.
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

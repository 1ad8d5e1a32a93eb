using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Describe;
using Devart.SytaTor.Documenter.SqlServer.Readers;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>Provides information about DBMS objects and their query executors.</summary>
	internal class ServerReaderProvider : IServerReaderProvider
	{
		/// <summary>Permission classes present in the current database.</summary>
		private List<int> permissionClasses;

		/// <summary>Extended property classes present in the current database.</summary>
		private List<int> extendedPropertyClasses;

		/// <summary>Cached value, indicating whether current login is a member of the sysadmin server role.</summary>
		private bool? hasSysAdminRole;

		/// <summary>Prepares readers by loading the permission and extended property classes of the database.</summary>
		/// <param name="connectionHost">A value that provides access to connections.</param>
		/// <param name="context">Context for the server reader.</param>
		public void PrepareReaders(IDataConnectionSupport connectionHost, IServerReaderContext context)
		{
			string databaseName = context.GetDatabaseName();
			// Without a database name nothing is loaded. Both class lists stay null, and
			// HasPermissionClass and HasExtendedPropertyClass then report every class as present.
			if (string.IsNullOrEmpty(databaseName))
			{
				return;
			}
			// The connection is locked for the whole method. It must be unlocked in the finally
			// block whatever happens.
			IDbConnectionExtension dbConnectionExtension = connectionHost.LockConnection(null);
			// The command starts with empty text. ExecuteReader is given the SQL text on each
			// call.
			IDbCommandExtension dbCommandExtension = connectionHost.CreateCommand(string.Empty);
			dbCommandExtension.Connection = dbConnectionExtension;
			bool switchedDatabase = false;
			try
			{
				// The connection is reopened on the target database only when its current database
				// differs and the server root model has no name. Otherwise the class queries run
				// against whatever database the locked connection already uses.
				if (databaseName != dbConnectionExtension.Database && string.IsNullOrEmpty(context.GetRootModel(DbObjectType.Server).Name))
				{
					SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(dbConnectionExtension.ConnectionString);
					sqlConnectionStringBuilder.InitialCatalog = databaseName;
					// The password is copied from the connection object onto the builder. Without it,
					// reopening with the rebuilt string could fail to authenticate.
					sqlConnectionStringBuilder.Password = ((SqlConnection)dbConnectionExtension).Password;
					// The connection string can be replaced only while the connection is closed, so an
					// open connection is closed first.
					if (dbConnectionExtension.State != ConnectionState.Closed)
					{
						dbConnectionExtension.Close();
					}
					dbConnectionExtension.ConnectionString = sqlConnectionStringBuilder.ToString();
					dbConnectionExtension.Open();
					// This marks that the connection now points at another database. The finally block
					// then closes it and removes it from the host instead of returning it for reuse.
					switchedDatabase = true;
				}
				// Both lists are rebuilt on every call. A second call for another database
				// replaces the classes of the first.
				permissionClasses = new List<int>(10);
				// NOLOCK avoids waiting on locks held by other sessions. The distinct class values
				// may therefore reflect uncommitted changes.
				IDataReader dataReader = QueryHelper.ExecuteReader(dbCommandExtension, "SELECT DISTINCT class FROM sys.database_permissions WITH (NOLOCK)", connectionHost.ServerInformation);
				try
				{
					while (dataReader.Read())
					{
						// The class column is converted to an int from whatever integer type the
						// server returns it as. Each value found is later matched against the numbers
						// used in HasPermissionClass.
						permissionClasses.Add(Convert.ToInt32(dataReader.GetValue(0)));
					}
				}
				finally
				{
					// The reader is disposed of even if Read or Convert throws. A failure still
					// reaches the outer finally, which releases the command and the connection.
					if (dataReader != null)
					{
						dataReader.Dispose();
					}
				}
				// If the permission query throws, this list is never assigned. It keeps any
				// earlier value, or stays null, which makes every extended-property class count as
				// present.
				extendedPropertyClasses = new List<int>(10);
				dataReader = QueryHelper.ExecuteReader(dbCommandExtension, "SELECT DISTINCT class FROM sys.extended_properties WITH (NOLOCK)", connectionHost.ServerInformation);
				try
				{
					while (dataReader.Read())
					{
						extendedPropertyClasses.Add(Convert.ToInt32(dataReader.GetValue(0)));
					}
				}
				finally
				{
					// A failure here leaves the extended-property list only partly filled. The
					// release steps in the outer finally still run.
					if (dataReader != null)
					{
						dataReader.Dispose();
					}
				}
			}
			finally
			{
				if (dbCommandExtension != null)
				{
					// The command is disposed of before the connection is unlocked or closed.
					dbCommandExtension.Dispose();
					dbCommandExtension = null;
				}
				if (dbConnectionExtension != null)
				{
					// The connection is unlocked in every case. Only a connection that was
					// switched to the target database is also closed and removed, so the host
					// never keeps a connection bound to a different database.
					connectionHost.UnlockConnection(dbConnectionExtension);
					if (switchedDatabase)
					{
						// The switched connection is closed after unlocking; the host opens and
						// switches a connection again when it next lends it.
						dbConnectionExtension.Close();
					}
					// Clearing the locals adds nothing after this point, because the method is
					// ending.
					dbConnectionExtension = null;
				}
			}
		}

		/// <summary>Gets an server model based on provided location object.</summary>
		/// <param name="location">Location object for a server.</param>
		/// <returns>Server model object.</returns>
		public IDbObjectModel GetServerModel(ILocation location)
		{
			// A new server model is returned on every call, and nothing is cached.
			return new SqlServerModel(location);
		}

		/// <summary>Fills the provided context with a set of readers. Depending on object hierarchy level, method chooses correct list of readers.</summary>
		/// <param name="context">Context for reader.</param>
		public void FillReaders(IServerReaderContext context)
		{
			// Below the lowest version threshold, only a ServerReader constructed with false
			// is added, whatever the parent level. All other readers are skipped.
			if (IsBeforeSqlServer2005(context))
			{
				ServerReader serverInfoReader = new ServerReader(false);
				context.AddReader(serverInfoReader);
			}
			else if (context.Parent.Type == DbObjectType.Server)
			{
				FillServerReaders(context);
			}
			else if (context.Parent.Type == DbObjectType.Database)
			{
				// The database reader is created without a parent and is not added to the context
				// here. It only serves as the parent name for the readers below.
				DatabaseReader reader = new DatabaseReader();
				FillDatabaseReaders(context, reader);
			}
		}

		/// <summary>Fills readers if root object is server.</summary>
		/// <param name="context">Context for the server reader.</param>
		protected virtual void FillServerReaders(IServerReaderContext context)
		{
			// The Azure result is evaluated once and reused for both the databases-and-roles block
			// and the details reader.
			bool notAzure = !IsSqlAzure(context);
			if (notAzure)
			{
				context.AddReader(new DatabaseReader());
				if (IsSqlServer2005OrHigher(context))
				{
					ServerRolesReader serverRolesReader = new ServerRolesReader();
					context.AddReader(serverRolesReader);
					DatabaseRoleMembersReader reader = new DatabaseRoleMembersReader();
					// Server role members hang off the server roles reader. The true argument is
					// passed here, while the database-level DatabaseRoleMembersReader in
					// FillPrincipalReaders gets false.
					reader.SetParent(serverRolesReader.Name);
					context.AddReader(reader);
				}
			}
			// The sysadmin check runs here, so the server role models must already be in the
			// context when this method runs. Otherwise false is returned for this call.
			ServerReader serverInfoReader = new ServerReader(IsSysAdmin(context));
			context.AddReader(serverInfoReader);
			DatabaseReader databaseReader = new DatabaseReader();
			// This reader is parented to the server info reader, unlike the database-level path,
			// where the caller creates a DatabaseReader with no parent.
			databaseReader.SetParent(serverInfoReader.Name);
			context.AddReader(databaseReader);
			// The final argument is true, which marks the filegroup and file readers as
			// server-level.
			FillFileReaders(context, databaseReader, true);
			// The version check here is always true, because FillReaders already returned the
			// older-server branch. Only the Azure flag can skip the details reader.
			if (notAzure && !IsBeforeSqlServer2005(context))
			{
				DatabaseSizeReader databaseDetailsReader = new DatabaseSizeReader();
				// The details reader is parented to the database reader added just above.
				databaseDetailsReader.SetParent(databaseReader.Name);
				context.AddReader(databaseDetailsReader);
			}
		}

		/// <summary>Fills the provided context with a set of readers for a database if root object is *not* server.</summary>
		/// <param name="context">Context for the server reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		private void FillDatabaseReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// The resource governor reader needs all three conditions: the 2008 threshold, a
			// non-Azure server and a sysadmin login.
			if (IsSqlServer2008OrHigher(context) && !IsSqlAzure(context) && IsSysAdmin(context))
			{
				context.AddReader(new ResourceGovernorReader());
			}
			if (!IsSqlAzure(context))
			{
				context.AddReader(new LoginMappingsReader());
			}
			// The schema reader must be created before the fill calls that parent readers to
			// schemaReader.Name.
			SchemasReader schemaReader = new SchemasReader(false);
			schemaReader.SetParent(databaseReader.Name);
			context.AddReader(schemaReader);
			FillDatabaseOptionReaders(context, databaseReader);
			// Principal readers are filled before the permission and extended-property readers
			// that depend on the loaded class lists.
			FillPrincipalReaders(context, databaseReader);
			FillFileReaders(context, databaseReader, false);
			FillDatabaseTriggerReaders(context, databaseReader);
			FillXmlSchemaCollectionReaders(context, schemaReader);
			FillTypeReaders(context, schemaReader);
			FillTableReaders(context, schemaReader);
			FillViewReaders(context, schemaReader);
			FillFunctionReaders(context, schemaReader);
			FillProcedureReaders(context, schemaReader);
			// This relies on PrepareReaders having loaded the permission classes. Without them,
			// every conditional permission reader is added.
			FillPermissionReaders(context, databaseReader);
			FillServiceBrokerReaders(context, databaseReader, schemaReader);
			FillSynonymReaders(context, schemaReader);
			FillSequenceReaders(context, schemaReader);
			FillExtendedProcedureAndApplicationRoleReaders(context, databaseReader, schemaReader);
			FillDefaultAndRuleReaders(context, schemaReader);
			FillPlanGuideReaders(context, databaseReader);
			FillFullTextReaders(context, databaseReader);
			FillAssemblyReaders(context, databaseReader);
			FillAuditSpecificationReaders(context, databaseReader);
			FillSearchPropertyListReaders(context, databaseReader);
			FillPartitionReaders(context, databaseReader);
			// Extended-property readers depend on the classes loaded by PrepareReaders. Without
			// them, every one is added.
			FillExtendedPropertyReaders(context, databaseReader, schemaReader);
			FillDiagramReaders(context, databaseReader);
		}

		/// <summary>Fills context with a set of readers for a search property list objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillSearchPropertyListReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// Search property lists need a non-Azure server that meets the 2012 threshold.
			if (IsSqlAzure(context) || !IsSqlServer2012OrHigher(context))
			{
				return;
			}
			SearchPropertyListsReader searchPropertyListsReader = new SearchPropertyListsReader();
			searchPropertyListsReader.SetParent(databaseReader.Name);
			context.AddReader(searchPropertyListsReader);
			// Search properties are parented to the search property lists reader.
			SearchPropertiesReader reader = new SearchPropertiesReader();
			reader.SetParent(searchPropertyListsReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a database options.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillDatabaseOptionReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// Database options are skipped below the lowest version threshold.
			if (IsBeforeSqlServer2005(context))
			{
				return;
			}
			DatabaseOptionsReader databaseOptionsReader = new DatabaseOptionsReader();
			databaseOptionsReader.SetParent(databaseReader.Name);
			context.AddReader(databaseOptionsReader);
			// Option details are parented to the options reader.
			DatabaseSettingsReader reader = new DatabaseSettingsReader();
			reader.SetParent(databaseOptionsReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a filegroup and file objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		/// <param name="isServerLevel">A value indicating whether readers are filled for a server.</param>
		protected void FillFileReaders(IServerReaderContext context, DatabaseReader databaseReader, bool isServerLevel)
		{
			// Filegroups and files are skipped on Azure and below the lowest version threshold,
			// both at server and at database level.
			if (IsSqlAzure(context) || IsBeforeSqlServer2005(context))
			{
				return;
			}
			// isServerLevel is passed on to both readers, so server and database documentation can
			// reuse them.
			FileGroupsReader filegroupsReader = new FileGroupsReader();
			filegroupsReader.SetParent(databaseReader.Name);
			context.AddReader(filegroupsReader);
			DataFilesReader reader = new DataFilesReader();
			reader.SetParent(filegroupsReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a data type objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillTypeReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			UserDataTypesReader userDataTypesReader = new UserDataTypesReader();
			userDataTypesReader.SetParent(schemaReader.Name);
			context.AddReader(userDataTypesReader);
			// CLR types need the 2005 threshold. Table types and their sub-readers below need the
			// 2008 threshold.
			if (IsSqlServer2005OrHigher(context))
			{
				ClrTypesReader clrTypesReader = new ClrTypesReader();
				clrTypesReader.SetParent(schemaReader.Name);
				context.AddReader(clrTypesReader);
			}
			if (IsSqlServer2008OrHigher(context))
			{
				TableTypesReader tableTypesReader = new TableTypesReader();
				TableTypeChecksReader tableTypeDetailsReader = new TableTypeChecksReader();
				TableTypeColumnsReader tableTypeColumnsWrapperReader = new TableTypeColumnsReader();
				// The column reader for table types takes the UserTableType object type, which
				// keeps it apart from the table and view column readers.
				ObjectColumnsReader columnReader = new ObjectColumnsReader(DbObjectType.UserTableType);
				TableTypeConstraintsReader tableTypeConstraintsReader = new TableTypeConstraintsReader();
				TableTypeIndexesReader tableTypeIndexesReader = new TableTypeIndexesReader();
				tableTypesReader.SetParent(schemaReader.Name);
				tableTypeDetailsReader.SetParent(tableTypesReader.Name);
				tableTypeColumnsWrapperReader.SetParent(tableTypesReader.Name);
				columnReader.SetParent(tableTypeColumnsWrapperReader.Name);
				tableTypeConstraintsReader.SetParent(tableTypesReader.Name);
				tableTypeIndexesReader.SetParent(tableTypesReader.Name);
				// The readers are added in parent-first order, after all parent links are set.
				context.AddReader(tableTypesReader);
				context.AddReader(tableTypeDetailsReader);
				context.AddReader(tableTypeColumnsWrapperReader);
				context.AddReader(columnReader);
				context.AddReader(tableTypeConstraintsReader);
				context.AddReader(tableTypeIndexesReader);
			}
		}

		/// <summary>Fills context with a set of readers for a database trigger objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillDatabaseTriggerReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// Database DDL triggers are skipped on Azure. Both trigger readers are parented to the
			// database reader.
			if (IsSqlAzure(context))
			{
				return;
			}
			DatabaseTriggersReader databaseDdlTriggersReader = new DatabaseTriggersReader();
			databaseDdlTriggersReader.SetParent(databaseReader.Name);
			context.AddReader(databaseDdlTriggersReader);
			DatabaseTriggerEventsReader reader = new DatabaseTriggerEventsReader();
			reader.SetParent(databaseReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a user and role objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillPrincipalReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			DatabaseUsersReader usersReader = new DatabaseUsersReader();
			usersReader.SetParent(databaseReader.Name);
			DatabaseRolesReader databaseRolesReader = new DatabaseRolesReader();
			databaseRolesReader.SetParent(databaseReader.Name);
			// Database role members use false and hang off the database roles reader.
			DatabaseRoleMembersReader roleMembersReader = new DatabaseRoleMembersReader();
			roleMembersReader.SetParent(databaseRolesReader.Name);
			context.AddReader(usersReader);
			context.AddReader(databaseRolesReader);
			context.AddReader(roleMembersReader);
			FillOwnedSchemaReaders(context, usersReader, databaseRolesReader);
		}

		/// <summary>Fills context with a set of readers for a service broker objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillServiceBrokerReaders(IServerReaderContext context, DatabaseReader databaseReader, SchemasReader schemaReader)
		{
			// Service Broker readers are skipped on Azure and on older servers. The key and
			// certificate readers at the end are also reached only through this path.
			if (IsSqlAzure(context) || IsBeforeSqlServer2005(context))
			{
				return;
			}
			MessageTypesReader messageTypesReader = new MessageTypesReader();
			messageTypesReader.SetParent(databaseReader.Name);
			context.AddReader(messageTypesReader);
			Readers.ContractsReader contractsReader = new Readers.ContractsReader();
			Readers.ContractMessagesReader contractMessageTypesReader = new Readers.ContractMessagesReader();
			// A reader's Name can serve as a parent before that reader's own parent is set or
			// before it is added.
			contractMessageTypesReader.SetParent(contractsReader.Name);
			contractsReader.SetParent(databaseReader.Name);
			context.AddReader(contractsReader);
			context.AddReader(contractMessageTypesReader);
			ServicesReader servicesReader = new ServicesReader();
			ServiceContractsReader serviceContractsReader = new ServiceContractsReader();
			servicesReader.SetParent(databaseReader.Name);
			serviceContractsReader.SetParent(servicesReader.Name);
			context.AddReader(servicesReader);
			context.AddReader(serviceContractsReader);
			RoutesReader routesReader = new RoutesReader();
			routesReader.SetParent(databaseReader.Name);
			context.AddReader(routesReader);
			RemoteServiceBindingsReader remoteServiceBindingsReader = new RemoteServiceBindingsReader();
			remoteServiceBindingsReader.SetParent(databaseReader.Name);
			context.AddReader(remoteServiceBindingsReader);
			QueuesReader queuesReader = new QueuesReader();
			queuesReader.SetParent(schemaReader.Name);
			context.AddReader(queuesReader);
			// Broker priorities additionally need the 2008 threshold.
			if (IsSqlServer2008OrHigher(context))
			{
				BrokerPrioritiesReader brokerPrioritiesReader = new BrokerPrioritiesReader();
				brokerPrioritiesReader.SetParent(databaseReader.Name);
				context.AddReader(brokerPrioritiesReader);
			}
			// Key and certificate readers are filled only when the Service Broker readers are, so
			// they are absent on older servers too.
			FillKeyReaders(context, databaseReader);
		}

		/// <summary>Fills context with a set of readers for a key and certificate objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillKeyReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// Key, certificate and credential readers are skipped on Azure.
			if (IsSqlAzure(context))
			{
				return;
			}
			CertificatesReader certificatesReader = new CertificatesReader();
			certificatesReader.SetParent(databaseReader.Name);
			AsymmetricKeysReader asymmetricKeysReader = new AsymmetricKeysReader();
			asymmetricKeysReader.SetParent(databaseReader.Name);
			KeysReader symmetricKeysReader = new KeysReader();
			symmetricKeysReader.SetParent(databaseReader.Name);
			MasterKeysReader masterKeysReader = new MasterKeysReader();
			masterKeysReader.SetParent(databaseReader.Name);
			DatabaseScopedCredentialsReader credentialsReader = new DatabaseScopedCredentialsReader();
			credentialsReader.SetParent(databaseReader.Name);
			DatabaseEncryptionKeysReader encryptionKeysReader = new DatabaseEncryptionKeysReader();
			encryptionKeysReader.SetParent(databaseReader.Name);
			KeyEncryptionsReader keyEncryptionsReader = new KeyEncryptionsReader();
			keyEncryptionsReader.SetParent(databaseReader.Name);
			context.AddReader(certificatesReader);
			context.AddReader(asymmetricKeysReader);
			context.AddReader(symmetricKeysReader);
			context.AddReader(masterKeysReader);
			context.AddReader(credentialsReader);
			context.AddReader(encryptionKeysReader);
			context.AddReader(keyEncryptionsReader);
		}

		/// <summary>Fills context with a set of readers for a assembly objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillAssemblyReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// Assemblies are skipped on Azure and on older servers.
			if (IsSqlAzure(context) || IsBeforeSqlServer2005(context))
			{
				return;
			}
			AssembliesReader reader = new AssembliesReader();
			reader.SetParent(databaseReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a synonym objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillSynonymReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			SynonymsReader reader = new SynonymsReader();
			reader.SetParent(schemaReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a sequence objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		public void FillSequenceReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			// Sequences are skipped on Azure and below the 2012 threshold.
			if (IsSqlAzure(context))
			{
				return;
			}
			if (IsSqlServer2012OrHigher(context))
			{
				SequencesReader reader = new SequencesReader();
				reader.SetParent(schemaReader.Name);
				context.AddReader(reader);
			}
		}

		/// <summary>Fills context with a set of readers for a table objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillTableReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			TablesReader tablesReader = new TablesReader();
			tablesReader.SetParent(schemaReader.Name);
			context.AddReader(tablesReader);
			// Dependencies, columns, indexes, constraints, triggers and foreign keys are all
			// parented to the tables reader or its wrapper readers.
			ObjectDependenciesReader dependenciesReader = new ObjectDependenciesReader(DbObjectType.Table);
			dependenciesReader.SetParent(tablesReader.Name);
			context.AddReader(dependenciesReader);
			TableColumnsReader tableColumnsWrapperReader = new TableColumnsReader();
			tableColumnsWrapperReader.SetParent(tablesReader.Name);
			context.AddReader(tableColumnsWrapperReader);
			ObjectColumnsReader columnReader = new ObjectColumnsReader(DbObjectType.Table);
			columnReader.SetParent(tableColumnsWrapperReader.Name);
			context.AddReader(columnReader);
			// Column details need the 2008 threshold.
			if (IsSqlServer2008OrHigher(context))
			{
				ColumnDefaultsReader columnDetailsReader = new ColumnDefaultsReader(DbObjectType.Table);
				columnDetailsReader.SetParent(tableColumnsWrapperReader.Name);
				context.AddReader(columnDetailsReader);
			}
			// Full-text index readers are skipped on Azure, for both tables and views.
			if (!IsSqlAzure(context))
			{
				FullTextIndexColumnsReader fullTextIndexesWrapperReader = new FullTextIndexColumnsReader();
				fullTextIndexesWrapperReader.SetParent(tablesReader.Name);
				context.AddReader(fullTextIndexesWrapperReader);
				FullTextIndexesReader fullTextIndexReader = new FullTextIndexesReader();
				fullTextIndexReader.SetParent(fullTextIndexesWrapperReader.Name);
				context.AddReader(fullTextIndexReader);
			}
			IndexesReader indexesReader = new IndexesReader();
			indexesReader.SetParent(tablesReader.Name);
			context.AddReader(indexesReader);
			ChecksReader constraintsReader = new ChecksReader(DbObjectType.Table);
			constraintsReader.SetParent(tablesReader.Name);
			context.AddReader(constraintsReader);
			TriggersReader triggersWrapperReader = new TriggersReader();
			triggersWrapperReader.SetParent(tablesReader.Name);
			context.AddReader(triggersWrapperReader);
			TriggersReader triggerReader = new TriggersReader();
			triggerReader.SetParent(triggersWrapperReader.Name);
			context.AddReader(triggerReader);
			ForeignKeysReader foreignKeysWrapperReader = new ForeignKeysReader();
			foreignKeysWrapperReader.SetParent(tablesReader.Name);
			context.AddReader(foreignKeysWrapperReader);
			ForeignKeyColumnsReader reader = new ForeignKeyColumnsReader();
			reader.SetParent(foreignKeysWrapperReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a view objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillViewReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			ViewsReader viewsReader = new ViewsReader();
			viewsReader.SetParent(schemaReader.Name);
			context.AddReader(viewsReader);
			ObjectDependenciesReader dependenciesReader = new ObjectDependenciesReader(DbObjectType.View);
			dependenciesReader.SetParent(viewsReader.Name);
			context.AddReader(dependenciesReader);
			TriggersReader triggersWrapperReader = new TriggersReader();
			triggersWrapperReader.SetParent(viewsReader.Name);
			context.AddReader(triggersWrapperReader);
			TriggersReader triggerReader = new TriggersReader();
			triggerReader.SetParent(triggersWrapperReader.Name);
			context.AddReader(triggerReader);
			ObjectColumnsReader viewColumnsWrapperReader = new ObjectColumnsReader(DbObjectType.View);
			viewColumnsWrapperReader.SetParent(viewsReader.Name);
			context.AddReader(viewColumnsWrapperReader);
			ObjectColumnsReader columnReader = new ObjectColumnsReader(DbObjectType.View);
			columnReader.SetParent(viewColumnsWrapperReader.Name);
			context.AddReader(columnReader);
			if (!IsSqlAzure(context))
			{
				FullTextIndexColumnsReader fullTextIndexesWrapperReader = new FullTextIndexColumnsReader();
				fullTextIndexesWrapperReader.SetParent(viewsReader.Name);
				context.AddReader(fullTextIndexesWrapperReader);
				FullTextIndexesReader fullTextIndexReader = new FullTextIndexesReader();
				fullTextIndexReader.SetParent(fullTextIndexesWrapperReader.Name);
				context.AddReader(fullTextIndexReader);
			}
		}

		/// <summary>Fills context with a set of readers for a database diagram objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillDiagramReaders(IServerReaderContext context, ServerReaderBase databaseReader)
		{
			// Diagrams are skipped on older servers and on Azure.
			if (IsBeforeSqlServer2005(context) || IsSqlAzure(context))
			{
				return;
			}
			DatabaseDiagramsReader reader = new DatabaseDiagramsReader();
			reader.SetParent(databaseReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a function objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillFunctionReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			TableValuedFunctionsReader functionsReader = new TableValuedFunctionsReader();
			functionsReader.SetParent(schemaReader.Name);
			FunctionParametersReader functionParametersReader = new FunctionParametersReader();
			functionParametersReader.SetParent(functionsReader.Name);
			// The function readers use the TableValuedFunction object type for dependencies,
			// columns, indexes and constraints.
			ObjectDependenciesReader dependenciesReader = new ObjectDependenciesReader(DbObjectType.TableValuedFunction);
			dependenciesReader.SetParent(functionsReader.Name);
			ObjectColumnsReader functionColumnsWrapperReader = new ObjectColumnsReader(DbObjectType.TableValuedFunction);
			functionColumnsWrapperReader.SetParent(functionsReader.Name);
			ObjectColumnsReader columnReader = new ObjectColumnsReader(DbObjectType.TableValuedFunction);
			columnReader.SetParent(functionColumnsWrapperReader.Name);
			FunctionIndexesReader indexesReader = new FunctionIndexesReader();
			indexesReader.SetParent(functionsReader.Name);
			ChecksReader constraintsReader = new ChecksReader(DbObjectType.TableValuedFunction);
			constraintsReader.SetParent(functionsReader.Name);
			context.AddReader(functionsReader);
			context.AddReader(functionParametersReader);
			context.AddReader(dependenciesReader);
			context.AddReader(functionColumnsWrapperReader);
			context.AddReader(columnReader);
			context.AddReader(indexesReader);
			context.AddReader(constraintsReader);
		}

		/// <summary>Fills context with a set of permission readers for the object classes that have permissions in the database.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillPermissionReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			PermissionsReader permissionsReader;
			// The permission readers for Service Broker, full-text, key and certificate classes
			// are added only outside Azure, and only when that class is present.
			if (!IsSqlAzure(context))
			{
				if (HasPermissionClass(DbObjectType.MessageType))
				{
					permissionsReader = new PermissionsReader(DbObjectType.MessageType);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.Contract))
				{
					permissionsReader = new PermissionsReader(DbObjectType.Contract);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.Service))
				{
					permissionsReader = new PermissionsReader(DbObjectType.Service);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.RemoteServiceBinding))
				{
					permissionsReader = new PermissionsReader(DbObjectType.RemoteServiceBinding);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.Route))
				{
					permissionsReader = new PermissionsReader(DbObjectType.Route);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.FulltextCatalog))
				{
					permissionsReader = new PermissionsReader(DbObjectType.FulltextCatalog);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.AsymmetricKey))
				{
					permissionsReader = new PermissionsReader(DbObjectType.AsymmetricKey);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.SymmetricKey))
				{
					permissionsReader = new PermissionsReader(DbObjectType.SymmetricKey);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
				if (HasPermissionClass(DbObjectType.Certificate))
				{
					permissionsReader = new PermissionsReader(DbObjectType.Certificate);
					permissionsReader.SetParent(databaseReader.Name);
					context.AddReader(permissionsReader);
				}
			}
			// The database permissions reader is still conditional on class 0 being present.
			if (HasPermissionClass(DbObjectType.Database))
			{
				permissionsReader = new DatabasePermissionsReader();
				permissionsReader.SetParent(databaseReader.Name);
				context.AddReader(permissionsReader);
			}
			// Object and type permission readers are always added, regardless of which classes
			// were found.
			permissionsReader = new ObjectPermissionsReader();
			permissionsReader.SetParent(databaseReader.Name);
			context.AddReader(permissionsReader);
			if (HasPermissionClass(DbObjectType.Schema))
			{
				permissionsReader = new PermissionsReader(DbObjectType.Schema);
				// The Schema, DatabasePrincipals, Assembly and XmlSchemaCollection permission
				// readers apply to Azure as well as other servers.
				permissionsReader.SetParent(databaseReader.Name);
				context.AddReader(permissionsReader);
			}
			if (HasPermissionClass(DbObjectType.DatabasePrincipals))
			{
				permissionsReader = new PermissionsReader(DbObjectType.DatabasePrincipals);
				permissionsReader.SetParent(databaseReader.Name);
				context.AddReader(permissionsReader);
			}
			if (HasPermissionClass(DbObjectType.Assembly))
			{
				permissionsReader = new PermissionsReader(DbObjectType.Assembly);
				permissionsReader.SetParent(databaseReader.Name);
				context.AddReader(permissionsReader);
			}
			permissionsReader = new TypePermissionsReader();
			permissionsReader.SetParent(databaseReader.Name);
			context.AddReader(permissionsReader);
			if (HasPermissionClass(DbObjectType.XmlSchemaCollection))
			{
				permissionsReader = new PermissionsReader(DbObjectType.XmlSchemaCollection);
				permissionsReader.SetParent(databaseReader.Name);
				context.AddReader(permissionsReader);
			}
		}

		/// <summary>Fills context with a set of readers for a procedure objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillProcedureReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			ProceduresReader proceduresReader = new ProceduresReader();
			proceduresReader.SetParent(schemaReader.Name);
			ProcedureParametersReader procedureParametersReader = new ProcedureParametersReader();
			procedureParametersReader.SetParent(proceduresReader.Name);
			ProcedureDependenciesReader procedureDependenciesReader = new ProcedureDependenciesReader();
			procedureDependenciesReader.SetParent(proceduresReader.Name);
			ProcedureDefinitionsReader procedureDetailsReader = new ProcedureDefinitionsReader();
			procedureDetailsReader.SetParent(proceduresReader.Name);
			context.AddReader(proceduresReader);
			context.AddReader(procedureParametersReader);
			context.AddReader(procedureDependenciesReader);
			context.AddReader(procedureDetailsReader);
		}

		/// <summary>Fills context with a set of readers for an extended procedure and application role objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillExtendedProcedureAndApplicationRoleReaders(IServerReaderContext context, DatabaseReader databaseReader, SchemasReader schemaReader)
		{
			ExtendedProceduresReader extendedProceduresReader = new ExtendedProceduresReader();
			extendedProceduresReader.SetParent(schemaReader.Name);
			ExtendedProcedureParametersReader extendedProcedureParametersReader = new ExtendedProcedureParametersReader();
			extendedProcedureParametersReader.SetParent(extendedProceduresReader.Name);
			ApplicationRolesReader applicationRolesReader = new ApplicationRolesReader();
			applicationRolesReader.SetParent(databaseReader.Name);
			// Application role permissions are parented to the application roles reader.
			PermissionsReader applicationRolePermissionsReader = new PermissionsReader(DbObjectType.DatabasePrincipals);
			applicationRolePermissionsReader.SetParent(applicationRolesReader.Name);
			context.AddReader(extendedProceduresReader);
			context.AddReader(extendedProcedureParametersReader);
			context.AddReader(applicationRolesReader);
			context.AddReader(applicationRolePermissionsReader);
		}

		/// <summary>Fills context with a set of readers for a default and rule objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillDefaultAndRuleReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			DefaultsReader defaultsReader = new DefaultsReader();
			defaultsReader.SetParent(schemaReader.Name);
			RulesReader rulesReader = new RulesReader();
			rulesReader.SetParent(schemaReader.Name);
			context.AddReader(defaultsReader);
			context.AddReader(rulesReader);
		}

		/// <summary>Fills context with a set of readers for a plan guide objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillPlanGuideReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// Plan guides are skipped on Azure.
			if (IsSqlAzure(context))
			{
				return;
			}
			PlanGuidesReader reader = new PlanGuidesReader();
			reader.SetParent(databaseReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for a database audit specification objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillAuditSpecificationReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			if (IsSqlAzure(context))
			{
				return;
			}
			// Audit specifications need a non-Azure server and the 2008 threshold.
			if (IsSqlServer2008OrHigher(context))
			{
				AuditSpecificationsReader auditSpecificationsReader = new AuditSpecificationsReader();
				auditSpecificationsReader.SetParent(databaseReader.Name);
				context.AddReader(auditSpecificationsReader);
				AuditSpecificationDetailsReader reader = new AuditSpecificationDetailsReader();
				reader.SetParent(auditSpecificationsReader.Name);
				context.AddReader(reader);
			}
		}

		/// <summary>Fills context with a set of readers for a partition function and partition scheme objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		protected void FillPartitionReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// Partition functions and schemes are skipped on Azure and on older servers.
			if (IsSqlAzure(context) || IsBeforeSqlServer2005(context))
			{
				return;
			}
			PartitionFunctionsReader partitionFunctionsReader = new PartitionFunctionsReader();
			partitionFunctionsReader.SetParent(databaseReader.Name);
			context.AddReader(partitionFunctionsReader);
			// Range values and scheme filegroups are parented to their function and scheme
			// readers.
			PartitionRangeValuesReader partitionRangeValuesReader = new PartitionRangeValuesReader();
			partitionRangeValuesReader.SetParent(partitionFunctionsReader.Name);
			context.AddReader(partitionRangeValuesReader);
			PartitionSchemesReader partitionSchemesReader = new PartitionSchemesReader();
			partitionSchemesReader.SetParent(databaseReader.Name);
			context.AddReader(partitionSchemesReader);
			PartitionSchemeFileGroupsReader partitionSchemeFilegroupsReader = new PartitionSchemeFileGroupsReader();
			partitionSchemeFilegroupsReader.SetParent(partitionSchemesReader.Name);
			context.AddReader(partitionSchemeFilegroupsReader);
		}

		/// <summary>Fills context with a set of readers for a fulltext stop list and fulltext catalog objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		private void FillFullTextReaders(IServerReaderContext context, DatabaseReader databaseReader)
		{
			// The stopwords reader is parented to the stoplists reader, but it is added after the
			// catalogs reader.
			if (IsSqlAzure(context) || IsBeforeSqlServer2005(context))
			{
				return;
			}
			FullTextStoplistsReader fullTextStoplistsReader = new FullTextStoplistsReader();
			fullTextStoplistsReader.SetParent(databaseReader.Name);
			FullTextStopwordsReader fullTextStopwordsReader = new FullTextStopwordsReader();
			fullTextStopwordsReader.SetParent(fullTextStoplistsReader.Name);
			FullTextCatalogsReader fullTextCatalogsReader = new FullTextCatalogsReader();
			fullTextCatalogsReader.SetParent(databaseReader.Name);
			context.AddReader(fullTextStoplistsReader);
			context.AddReader(fullTextCatalogsReader);
			context.AddReader(fullTextStopwordsReader);
		}

		/// <summary>Fills context with a set of readers for a xml schema collection objects.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillXmlSchemaCollectionReaders(IServerReaderContext context, SchemasReader schemaReader)
		{
			// XML schema collections are skipped on older servers and on Azure.
			if (IsBeforeSqlServer2005(context) || IsSqlAzure(context))
			{
				return;
			}
			XmlSchemaCollectionsReader reader = new XmlSchemaCollectionsReader();
			reader.SetParent(schemaReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of readers for the schemas owned by users and roles.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="usersReader">Users reader.</param>
		/// <param name="databaseRolesReader">Database roles reader.</param>
		protected void FillOwnedSchemaReaders(IServerReaderContext context, DatabaseUsersReader usersReader, DatabaseRolesReader databaseRolesReader)
		{
			// Owned schemas are skipped on Azure.
			if (IsSqlAzure(context))
			{
				return;
			}
			SchemaOwnersReader reader = new SchemaOwnersReader(false);
			reader.SetParent(usersReader.Name);
			reader.SetParent(databaseRolesReader.Name);
			context.AddReader(reader);
		}

		/// <summary>Fills context with a set of extended property readers for the classes that have extended properties in the database.</summary>
		/// <param name="context">Context of reader.</param>
		/// <param name="databaseReader">Database reader.</param>
		/// <param name="schemaReader">Schema reader.</param>
		protected void FillExtendedPropertyReaders(IServerReaderContext context, DatabaseReader databaseReader, SchemasReader schemaReader)
		{
			// Extended-property readers are skipped entirely below the lowest version threshold.
			if (IsBeforeSqlServer2005(context))
			{
				return;
			}
			// Each number below is an extended-property class value checked against the list
			// loaded from sys.extended_properties. It decides which readers are added.
			if (HasExtendedPropertyClass(0))
			{
				DatabaseExtendedPropertiesReader databaseExtendedPropertiesReader = new DatabaseExtendedPropertiesReader();
				databaseExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(databaseExtendedPropertiesReader);
			}
			// Class 1 enables four readers at once: object, column, constraint and trigger
			// extended properties.
			if (HasExtendedPropertyClass(1))
			{
				ObjectExtendedPropertiesReader objectExtendedPropertiesReader = new ObjectExtendedPropertiesReader();
				objectExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(objectExtendedPropertiesReader);
				ColumnExtendedPropertiesReader columnExtendedPropertiesReader = new ColumnExtendedPropertiesReader();
				columnExtendedPropertiesReader.SetParent(schemaReader.Name);
				context.AddReader(columnExtendedPropertiesReader);
				ConstraintExtendedPropertiesReader constraintExtendedPropertiesReader = new ConstraintExtendedPropertiesReader();
				constraintExtendedPropertiesReader.SetParent(schemaReader.Name);
				context.AddReader(constraintExtendedPropertiesReader);
				ObjectTriggerExtendedPropertiesReader triggerExtendedPropertiesReader = new ObjectTriggerExtendedPropertiesReader();
				triggerExtendedPropertiesReader.SetParent(schemaReader.Name);
				context.AddReader(triggerExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(3))
			{
				SchemaExtendedPropertiesReader schemaExtendedPropertiesReader = new SchemaExtendedPropertiesReader();
				schemaExtendedPropertiesReader.SetParent(schemaReader.Name);
				context.AddReader(schemaExtendedPropertiesReader);
			}
			// This reader also needs the 2008 threshold, besides class 8.
			if (IsSqlServer2008OrHigher(context) && HasExtendedPropertyClass(8))
			{
				TableTypeColumnExtendedPropertiesReader tableTypeColumnExtendedPropertiesReader = new TableTypeColumnExtendedPropertiesReader();
				// Only this instance's Name is used, as the parent of the column
				// extended-properties reader. The instance is not added to the context here.
				TableTypeChecksReader tableTypeDetailsReader = new TableTypeChecksReader();
				tableTypeColumnExtendedPropertiesReader.SetParent(tableTypeDetailsReader.Name);
				context.AddReader(tableTypeColumnExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(7))
			{
				IndexExtendedPropertiesReader indexExtendedPropertiesReader = new IndexExtendedPropertiesReader();
				indexExtendedPropertiesReader.SetParent(schemaReader.Name);
				context.AddReader(indexExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(2))
			{
				ParameterExtendedPropertiesReader parameterExtendedPropertiesReader = new ParameterExtendedPropertiesReader();
				parameterExtendedPropertiesReader.SetParent(schemaReader.Name);
				context.AddReader(parameterExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(21))
			{
				PartitionFunctionExtendedPropertiesReader partitionFunctionExtendedPropertiesReader = new PartitionFunctionExtendedPropertiesReader();
				partitionFunctionExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(partitionFunctionExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(20))
			{
				DataSpaceExtendedPropertiesReader dataSpaceExtendedPropertiesReader = new DataSpaceExtendedPropertiesReader();
				dataSpaceExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(dataSpaceExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(10))
			{
				XmlSchemaCollectionExtendedPropertiesReader xmlSchemaCollectionExtendedPropertiesReader = new XmlSchemaCollectionExtendedPropertiesReader();
				xmlSchemaCollectionExtendedPropertiesReader.SetParent(schemaReader.Name);
				context.AddReader(xmlSchemaCollectionExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(25))
			{
				CertificateExtendedPropertiesReader certificateExtendedPropertiesReader = new CertificateExtendedPropertiesReader();
				certificateExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(certificateExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(26))
			{
				AsymmetricKeyExtendedPropertiesReader asymmetricKeyExtendedPropertiesReader = new AsymmetricKeyExtendedPropertiesReader();
				asymmetricKeyExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(asymmetricKeyExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(24))
			{
				SymmetricKeyExtendedPropertiesReader symmetricKeyExtendedPropertiesReader = new SymmetricKeyExtendedPropertiesReader();
				symmetricKeyExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(symmetricKeyExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(5))
			{
				AssemblyExtendedPropertiesReader assemblyExtendedPropertiesReader = new AssemblyExtendedPropertiesReader();
				assemblyExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(assemblyExtendedPropertiesReader);
			}
			if (HasExtendedPropertyClass(4))
			{
				DatabasePrincipalExtendedPropertiesReader principalExtendedPropertiesReader = new DatabasePrincipalExtendedPropertiesReader();
				principalExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(principalExtendedPropertiesReader);
			}
			// Class 6 adds the type and alias-type readers. The table-type reader is added only
			// when the 2008 threshold is also met.
			if (HasExtendedPropertyClass(6))
			{
				TypeExtendedPropertiesReader typeExtendedPropertiesReader = new TypeExtendedPropertiesReader();
				typeExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(typeExtendedPropertiesReader);
				if (IsSqlServer2008OrHigher(context))
				{
					TableTypeExtendedPropertiesReader tableTypeExtendedPropertiesReader = new TableTypeExtendedPropertiesReader();
					tableTypeExtendedPropertiesReader.SetParent(databaseReader.Name);
					context.AddReader(tableTypeExtendedPropertiesReader);
				}
				TypeExtendedPropertiesReader aliasTypeExtendedPropertiesReader = new TypeExtendedPropertiesReader();
				aliasTypeExtendedPropertiesReader.SetParent(databaseReader.Name);
				context.AddReader(aliasTypeExtendedPropertiesReader);
			}
		}

		/// <summary>Gets a value indicating whether server model is Microsoft SQL Azure.</summary>
		/// <param name="context">Context of reader.</param>
		/// <returns>A value indicating whether it is Azure object.</returns>
		private bool IsSqlAzure(IServerReaderContext context)
		{
			// The cast requires the server info to hold a bool for this property. A missing or
			// null value throws.
			return (bool)context.ServerInfo.GetProperty("IsSqlAzure");
		}

		/// <summary>Gets a value, indicating whether server version is lower than Microsoft SQL Server 2005.</summary>
		/// <param name="context">Context of reader.</param>
		/// <returns>true if this server is older than MSSQL 2005, otherwise - false.</returns>
		private bool IsBeforeSqlServer2005(IServerReaderContext context)
		{
			// Version numbers are compared as plain integers against fixed thresholds. This method
			// and IsSqlServer2005OrHigher are exact complements at 9000000.
			return context.ServerInfo.ServerVersionNumber < 9000000;
		}

		/// <summary>Gets a value, indicating whether server model is Microsoft SQL Server 2005 (or higher).</summary>
		/// <param name="context">Context of reader.</param>
		/// <returns>true if this server is MSSQL 2005 or higher, otherwises - false.</returns>
		private bool IsSqlServer2005OrHigher(IServerReaderContext context)
		{
			return context.ServerInfo.ServerVersionNumber >= 9000000;
		}

		/// <summary>Gets a value, indicating whether server model is Microsoft SQL Server 2008 (or higher).</summary>
		/// <param name="context">Context of reader.</param>
		/// <returns>true if this server is MSSQL 2008 or higher, otherwises - false.</returns>
		private bool IsSqlServer2008OrHigher(IServerReaderContext context)
		{
			// This threshold is 10000000. Any number at or above it also passes the 9000000 check.
			return context.ServerInfo.ServerVersionNumber >= 10000000;
		}

		/// <summary>Gets a value, indicating whether server model is Microsoft SQL Server 2012 (or higher).</summary>
		/// <param name="context">Context of reader.</param>
		/// <returns>true if this server is MSSQL 2012 or higher, otherwises - false.</returns>
		private bool IsSqlServer2012OrHigher(IServerReaderContext context)
		{
			// This threshold is 11000000, the highest one the version checks use.
			return context.ServerInfo.ServerVersionNumber >= 11000000;
		}

		/// <summary>Gets a value, indicating whether current login is a member of the sysadmin server role.</summary>
		/// <param name="context">Context of reader.</param>
		/// <returns>true is current login is a sysadmin, otherwise - false.</returns>
		private bool IsSysAdmin(IServerReaderContext context)
		{
			// The result is cached per provider instance after the first successful lookup. When
			// no sysadmin role model exists yet, false is returned without caching, so a later
			// call looks again.
			if (!hasSysAdminRole.HasValue)
			{
				// The current login is read from the server info properties. It is captured by the
				// lambda that compares reference names.
				string login = (string)context.ServerInfo.GetProperty("CurrentLogin");
				// This cast requires the context to be a ServerReaderContext. Any other
				// implementation throws InvalidCastException here.
				IDbObjectModel dbObjectModel = ((IEnumerable<IDbObjectModel>)((ServerReaderContext)context).Models).FirstOrDefault((IDbObjectModel m) => m.Type == DbObjectType.ServerRole && m.Name == "sysadmin");
				if (dbObjectModel == null)
				{
					return false;
				}
				// Membership is decided by a User reference on the sysadmin role model whose name
				// equals the current login. The name comparison is ordinal and case-sensitive.
				hasSysAdminRole = new bool?(dbObjectModel.References.FirstOrDefault((IDbObjectReference r) => r.Type == DbObjectType.User && r.Name == login) != null);
			}
			return hasSysAdminRole.Value;
		}

		/// <summary>Gets a value, indicating whether the database has permissions of the provided object type.</summary>
		/// <param name="type">Object type.</param>
		/// <returns>true if the permission class is present or was not loaded, otherwise - false.</returns>
		private bool HasPermissionClass(DbObjectType type)
		{
			// Null means PrepareReaders never loaded the classes, for example because the context
			// gave no database name. Every class then counts as present, so the permission readers
			// are added rather than skipped.
			if (permissionClasses == null)
			{
				return true;
			}
			// The fallback of 1 is used only for the types not tested below, and only if they are
			// not rejected by the final else. In this chain that covers nothing; every unlisted
			// type reaches the throw.
			int item = 1;
			if (type == DbObjectType.Database)
			{
				item = 0;
			}
			else if (type == DbObjectType.Schema)
			{
				item = 3;
			}
			else if (type == DbObjectType.DatabasePrincipals)
			{
				item = 4;
			}
			else if (type == DbObjectType.Assembly)
			{
				item = 5;
			}
			else if (type == DbObjectType.AllDataTypes)
			{
				item = 6;
			}
			else if (type == DbObjectType.XmlSchemaCollection)
			{
				item = 10;
			}
			else if (type == DbObjectType.MessageType)
			{
				item = 15;
			}
			else if (type == DbObjectType.Contract)
			{
				item = 16;
			}
			else if (type == DbObjectType.Service)
			{
				item = 17;
			}
			else if (type == DbObjectType.RemoteServiceBinding)
			{
				item = 18;
			}
			else if (type == DbObjectType.Route)
			{
				item = 19;
			}
			else if (type == DbObjectType.FulltextCatalog)
			{
				item = 23;
			}
			else if (type == DbObjectType.SymmetricKey)
			{
				item = 24;
			}
			else if (type == DbObjectType.Certificate)
			{
				item = 25;
			}
			else if (type == DbObjectType.AsymmetricKey)
			{
				item = 26;
			}
			else if (type == DbObjectType.Server)
			{
				item = 100;
			}
			else if (type == DbObjectType.ServerPrincipals)
			{
				item = 101;
			}
			else if (type == DbObjectType.Endpoint)
			{
				item = 105;
			}
			else
			{
				// Only the types mapped above are accepted. Any other DbObjectType throws instead
				// of silently reporting false, so a new permission reader needs a mapping here
				// first.
				throw new ArgumentException("Unknown object type " + type);
			}
			// The lookup is a linear scan of the small list loaded by PrepareReaders. Duplicates
			// cannot occur there because the query uses DISTINCT.
			return permissionClasses.Contains(item);
		}

		/// <summary>Gets a value, indicating whether the database has extended properties of the provided class.</summary>
		/// <param name="type">Extended property class.</param>
		/// <returns>true if the class is present or was not loaded, otherwise - false.</returns>
		private bool HasExtendedPropertyClass(int type)
		{
			// Null means PrepareReaders never loaded the classes, so every extended-property class
			// counts as present and its readers are added.
			if (extendedPropertyClasses == null)
			{
				return true;
			}
			return extendedPropertyClasses.Contains(type);
		}
	}
}

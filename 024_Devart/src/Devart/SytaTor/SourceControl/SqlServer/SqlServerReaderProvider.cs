/*
 * Builds the SQL Server model root for a location and, when asked to fill a server-level context,
 * adds a tree of object readers to that context. Readers are linked by name: each child gets the
 * Name of the reader it hangs under through SetParent. Readers for database-wide objects go under
 * the databases reader, and readers for schema-level objects go under the database container.
 * Which readers are added depends on the server info: the IsSqlAzure and IsAzureSynapse
 * properties, feature flags tested with IsPropertySupported, and ServerVersionNumber thresholds.
 * Along FillServerReaders, each parent reader is added to the context before any reader that names
 * it.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.SytaTor.SourceControl.SqlServer.Readers;
using Ks;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Holds no fields, so each call builds new reader objects from its arguments alone, and one
  /// instance can fill any number of contexts.
  /// </summary>
  internal class SqlServerReaderProvider : IServerReaderProvider
  {
    #region IServerReaderProvider
    /// <summary>
    /// Returns a new SqlServerModel for the location with its Name set to an empty string; nothing
    /// is read from the server here.
    /// </summary>
    public IDbObjectModel GetServerModel(ILocation iLocation)
    {
      SqlServerModel sqlServerModel = new SqlServerModel(iLocation);
      ((DbObjectModel) sqlServerModel).Name = string.Empty;
      return (IDbObjectModel) sqlServerModel;
    }

    /// <summary>
    /// Adds nothing and ignores both arguments; all readers are added in FillReaders.
    /// </summary>
    public void PrepareReaders(IDataConnectionSupport connectionSupport, IServerReaderContext context)
    {
    }

    /// <summary>
    /// Only a context whose parent is of type Server gets readers. For any other parent type the
    /// context is left unchanged, so this provider adds nothing to contexts below the server level.
    /// </summary>
    public void FillReaders(IServerReaderContext context)
    {
      if (context.Parent.Type == DbObjectType.Server)
        this.FillServerReaders(context);
    }
    #endregion IServerReaderProvider

    /// <summary>
    /// Unboxes the IsSqlAzure property directly, so the property must exist as a boxed bool or the
    /// cast throws. The IsAzureSynapse checks elsewhere in this class instead treat anything other
    /// than true as false.
    /// </summary>
    protected bool IsSqlAzure(IServerReaderContext context)
    {
      return (bool) ((IPropertyProvider) context.ServerInfo).GetProperty("IsSqlAzure");
    }

    /// <summary>
    /// Virtual, so a subclass can replace the whole reader set. The databases reader and the
    /// database container are created and added first because the Fill calls below take one or both
    /// as parent. The container names the databases reader as its own parent, so the container's
    /// children sit one level deeper. Each Fill call applies its own server checks, so a call that
    /// adds nothing leaves the others unaffected.
    /// </summary>
    protected virtual void FillServerReaders(IServerReaderContext context)
    {
      // The server audit reader is skipped on Azure. It is added with no SetParent call, ahead of
      // the databases reader.
      if (!this.IsSqlAzure(context))
        context.AddReader((IServerReader) new ServerAuditReader());
      DatabasesReader databasesReader = new DatabasesReader();
      DatabaseContainer databaseContainer = new DatabaseContainer();
      databaseContainer.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) databasesReader);
      context.AddReader((IServerReader) databaseContainer);
      // From here on, readers for database-wide objects take databasesReader as parent. Readers
      // for schema-contained objects such as tables, views, functions and procedures take
      // databaseContainer.
      this.FillDatabaseScopedReaders(context, databasesReader);
      this.FillStorageReaders(context, databasesReader);
      this.FillManagementReaders(context, databasesReader);
      // DiagramsReaderFill runs twice, first with true and then with false. When the feature is
      // supported, this adds two event notification readers and two log readers, one pair per flag
      // value.
      this.DiagramsReaderFill(context, databasesReader, true);
      this.DiagramsReaderFill(context, databasesReader, false);
      this.FillDatabaseFileReaders(context, databasesReader);
      this.FillSynonymReaders(context, databaseContainer);
      this.FillTypeReaders(context, databaseContainer);
      this.FillTableReaders(context, databaseContainer);
      this.FillViewReaders(context, databaseContainer);
      this.FillFunctionReaders(context, databaseContainer);
      this.FillProcedureReaders(context, databaseContainer);
      this.FillPermissionReaders(context, databasesReader);
      this.FillServiceBrokerReaders(context, databasesReader, databaseContainer);
      this.FillDefaultReaders(context, databaseContainer);
      this.FillSequenceReaders(context, databaseContainer);
      this.FillSecurityPolicyReaders(context, databasesReader, databaseContainer);
      this.FillAggregateReaders(context, databaseContainer);
      this.FillQueryStoreReaders(context, databasesReader);
      this.FillResourceGovernorReaders(context, databasesReader);
      this.FillDatabaseMirroringReaders(context, databasesReader);
      this.FillAuditSpecificationReaders(context, databasesReader);
      this.FillSearchPropertyLists(context, databasesReader);
      this.FillDataClassificationReader(context, databasesReader);
      this.FillExtendedProperties(context, databasesReader, databaseContainer);
      this.FillDdlTriggerReaders(context, databasesReader);
      this.FillColumnEncryptionReaders(context, databasesReader);
      this.FillPlanGuide(context, databasesReader);
    }

    /// <summary>
    /// Adds database-scoped configuration and credential readers under the databases reader. It
    /// returns early on Azure or when ServerVersionNumber is below 13000000. The test is strict, so
    /// 13000000 itself passes while 12999999 returns with nothing added.
    /// </summary>
    protected void FillDatabaseScopedReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      if (this.IsSqlAzure(context) || context.ServerInfo.ServerVersionNumber < 13000000)
        return;
      DatabaseScopedConfigurationReader configurationReader = new DatabaseScopedConfigurationReader();
      configurationReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) configurationReader);
      DatabaseScopedCredentialReader credentialReader = new DatabaseScopedCredentialReader();
      credentialReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) credentialReader);
    }

    /// <summary>
    /// Gated on the SearchPropertyList flag. The search property reader hangs under the property
    /// list reader rather than directly under the databases reader, which gives a two-level chain.
    /// </summary>
    protected void FillSearchPropertyLists(IServerReaderContext context, DatabasesReader databasesReader)
    {
      if (!((IPropertyProvider) context.ServerInfo).IsPropertySupported("SearchPropertyList"))
        return;
      SearchPropertyListReader propertyListReader = new SearchPropertyListReader();
      propertyListReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) propertyListReader);
      SearchPropertyReader searchPropertyReader = new SearchPropertyReader();
      searchPropertyReader.SetParent(propertyListReader.Name);
      context.AddReader((IServerReader) searchPropertyReader);
    }

    /// <summary>
    /// Always adds two readers, whatever the server kind or version: partition functions under the
    /// databases reader and partition schemes under the partition function reader.
    /// </summary>
    protected void FillStorageReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      PartitionFunctionReader partitionFunctionReader = new PartitionFunctionReader();
      partitionFunctionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) partitionFunctionReader);
      PartitionSchemeReader partitionSchemeReader = new PartitionSchemeReader();
      partitionSchemeReader.SetParent(partitionFunctionReader.Name);
      context.AddReader((IServerReader) partitionSchemeReader);
    }

    /// <summary>
    /// When the EventNotification flag is supported, adds an event notification reader and its log
    /// reader, both built with isSecondaryDiagram. The log reader names the notification reader as
    /// its parent. If the flag is unsupported, both calls from FillServerReaders add nothing.
    /// </summary>
    protected void DiagramsReaderFill(
      IServerReaderContext context,
      DatabasesReader databasesReader,
      bool isSecondaryDiagram)
    {
      if (!((IPropertyProvider) context.ServerInfo).IsPropertySupported("EventNotification"))
        return;
      EventNotificationReader notificationReader = new EventNotificationReader(isSecondaryDiagram);
      notificationReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) notificationReader);
      EventNotificationLogReader notificationLogReader = new EventNotificationLogReader(isSecondaryDiagram);
      notificationLogReader.SetParent(notificationReader.Name);
      context.AddReader((IServerReader) notificationLogReader);
    }

    /// <summary>
    /// User data types and user CLR types are added for every server. Table types and their
    /// columns, indexes, index columns, key and check constraints and column defaults are added
    /// only when ServerVersionNumber is at least 10000000 and IsAzureSynapse is not true. For
    /// example, a server at 9000000 gets two readers here, while a non-Synapse server at 10000000
    /// gets nine.
    /// </summary>
    protected void FillTypeReaders(IServerReaderContext context, DatabaseContainer container)
    {
      UserDataTypeReader userDataTypeReader = new UserDataTypeReader();
      UserClrTypeReader userClrTypeReader = new UserClrTypeReader();
      userDataTypeReader.SetParent(container.Name);
      userClrTypeReader.SetParent(container.Name);
      context.AddReader((IServerReader) userDataTypeReader);
      context.AddReader((IServerReader) userClrTypeReader);
      if (context.ServerInfo.ServerVersionNumber < 10000000)
        return;
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      // IsAzureSynapse is tested with a type check. A missing or non-bool property therefore
      // counts as false, and the table type readers are still added.
      if (property is bool && (bool) property)
        return;
      TableTypesReader tableTypesReader = new TableTypesReader();
      TableTypeColumnsReader columnsReader = new TableTypeColumnsReader();
      TableTypeIndexesReader indexesReader = new TableTypeIndexesReader();
      // This IndexColumnsReader is built with UserTableType. FillTableReaders, FillViewReaders and
      // FillFunctionReaders each build their own with Table, View and TableValuedFunction.
      IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.UserTableType);
      TableTypeKeyConstraintsReader keyConstraintsReader = new TableTypeKeyConstraintsReader();
      TableTypeCheckConstraintsReader checkConstraintsReader = new TableTypeCheckConstraintsReader();
      tableTypesReader.SetParent(container.Name);
      columnsReader.SetParent(tableTypesReader.Name);
      indexesReader.SetParent(tableTypesReader.Name);
      // Index columns hang under the table type index reader, not under the table types reader,
      // which gives a three-level chain below the container.
      indexColumnsReader.SetParent(indexesReader.Name);
      keyConstraintsReader.SetParent(tableTypesReader.Name);
      checkConstraintsReader.SetParent(tableTypesReader.Name);
      context.AddReader((IServerReader) tableTypesReader);
      context.AddReader((IServerReader) columnsReader);
      context.AddReader((IServerReader) indexesReader);
      context.AddReader((IServerReader) indexColumnsReader);
      context.AddReader((IServerReader) keyConstraintsReader);
      context.AddReader((IServerReader) checkConstraintsReader);
      if (context.ServerInfo.ServerVersionNumber < 10000000)
        return;
      // Column defaults hang under the table type columns reader.
      ColumnDefaultReader columnDefaultReader = new ColumnDefaultReader();
      columnDefaultReader.SetParent(columnsReader.Name);
      context.AddReader((IServerReader) columnDefaultReader);
    }

    /// <summary>
    /// Gated on the DatabaseFile flag. Filegroups and files both take the databases reader as
    /// parent; files are not placed under filegroups.
    /// </summary>
    protected void FillDatabaseFileReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      if (!((IPropertyProvider) context.ServerInfo).IsPropertySupported("DatabaseFile"))
        return;
      DatabaseFilegroupReader filegroupReader = new DatabaseFilegroupReader();
      filegroupReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) filegroupReader);
      DatabaseFileReader databaseFileReader = new DatabaseFileReader();
      databaseFileReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) databaseFileReader);
    }

    /// <summary>
    /// Always adds database options, database event sessions and event session targets. The targets
    /// are built with false and parented under the event session reader. The options and session
    /// readers are then passed on so their extended property reader can name them as parents.
    /// </summary>
    protected void FillManagementReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      DatabaseOptionsReader optionsReader = new DatabaseOptionsReader();
      optionsReader.SetParent(databasesReader.Name);
      DatabaseEventSessionReader eventSessionReader = new DatabaseEventSessionReader();
      eventSessionReader.SetParent(databasesReader.Name);
      EventSessionTargetReader targetReader = new EventSessionTargetReader(false);
      targetReader.SetParent(eventSessionReader.Name);
      context.AddReader((IServerReader) optionsReader);
      context.AddReader((IServerReader) eventSessionReader);
      context.AddReader((IServerReader) targetReader);
      this.FillManagementExtendedProperties(context, optionsReader, eventSessionReader);
    }

    /// <summary>
    /// Skipped entirely on Azure, including the broker extended properties. Message types,
    /// contracts, services, routes, remote service bindings and broker priorities take the
    /// databases reader as parent, but queues take the database container. Contract messages hang
    /// under contracts, and service contracts hang under services.
    /// </summary>
    protected void FillServiceBrokerReaders(IServerReaderContext context, DatabasesReader databasesReader, DatabaseContainer container)
    {
      if (this.IsSqlAzure(context))
        return;
      MessageTypeReader messageTypeReader = new MessageTypeReader();
      messageTypeReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) messageTypeReader);
      ContractReader contractReader = new ContractReader();
      ContractMessageReader contractMessageReader = new ContractMessageReader();
      contractMessageReader.SetParent(contractReader.Name);
      contractReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) contractReader);
      context.AddReader((IServerReader) contractMessageReader);
      ServiceReader serviceReader = new ServiceReader();
      ServiceContractReader serviceContractReader = new ServiceContractReader();
      serviceReader.SetParent(databasesReader.Name);
      serviceContractReader.SetParent(serviceReader.Name);
      context.AddReader((IServerReader) serviceReader);
      context.AddReader((IServerReader) serviceContractReader);
      RouteReader routeReader = new RouteReader();
      routeReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) routeReader);
      RemoteServiceBindingReader bindingReader = new RemoteServiceBindingReader();
      bindingReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) bindingReader);
      QueueReader queueReader = new QueueReader();
      queueReader.SetParent(container.Name);
      context.AddReader((IServerReader) queueReader);
      // Broker priorities need a ServerVersionNumber of at least 10000000. At 9000000 the other
      // broker readers are still added.
      if (context.ServerInfo.ServerVersionNumber >= 10000000)
      {
        BrokerPriorityReader priorityReader = new BrokerPriorityReader();
        priorityReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) priorityReader);
      }
      // The broker extended property readers are added only from here, so they are skipped on
      // Azure along with the rest of this method.
      this.FillServiceBrokerExtendedProperties(context, databasesReader);
    }

    /// <summary>
    /// Gated only on the ExtendedProperty flag. Adds seven extended property readers, one per
    /// broker object kind. All of them are parented under the databases reader rather than under
    /// the message type, contract, service, route, binding, queue or priority readers.
    /// </summary>
    protected void FillServiceBrokerExtendedProperties(IServerReaderContext context, DatabasesReader databasesReader)
    {
      if (!((IPropertyProvider) context.ServerInfo).IsPropertySupported("ExtendedProperty"))
        return;
      MessageTypeExtendedPropertiesReader messageTypeProperties = new MessageTypeExtendedPropertiesReader();
      messageTypeProperties.SetParent(databasesReader.Name);
      ContractExtendedPropertiesReader contractProperties = new ContractExtendedPropertiesReader();
      contractProperties.SetParent(databasesReader.Name);
      ServiceExtendedPropertiesReader serviceProperties = new ServiceExtendedPropertiesReader();
      serviceProperties.SetParent(databasesReader.Name);
      RouteExtendedPropertiesReader routeProperties = new RouteExtendedPropertiesReader();
      routeProperties.SetParent(databasesReader.Name);
      RemoteServiceBindingExtendedPropertiesReader bindingProperties = new RemoteServiceBindingExtendedPropertiesReader();
      bindingProperties.SetParent(databasesReader.Name);
      QueueExtendedPropertiesReader queueProperties = new QueueExtendedPropertiesReader();
      queueProperties.SetParent(databasesReader.Name);
      BrokerPriorityExtendedPropertiesReader priorityProperties = new BrokerPriorityExtendedPropertiesReader();
      priorityProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) messageTypeProperties);
      context.AddReader((IServerReader) contractProperties);
      context.AddReader((IServerReader) serviceProperties);
      context.AddReader((IServerReader) routeProperties);
      context.AddReader((IServerReader) bindingProperties);
      context.AddReader((IServerReader) queueProperties);
      context.AddReader((IServerReader) priorityProperties);
    }

    /// <summary>
    /// Skipped on Azure and when ServerVersionNumber is below 9000000. Otherwise it adds one
    /// mirroring reader under the databases reader.
    /// </summary>
    protected void FillDatabaseMirroringReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      if (this.IsSqlAzure(context))
        return;
      if (context.ServerInfo.ServerVersionNumber < 9000000)
        return;
      DatabaseMirroringReader childReader = new DatabaseMirroringReader();
      childReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) childReader);
    }

    /// <summary>
    /// Unconditional: the defaults reader is added for every server kind and version.
    /// </summary>
    protected void FillDefaultReaders(IServerReaderContext context, DatabaseContainer container)
    {
      DefaultReader defaultReader = new DefaultReader();
      defaultReader.SetParent(container.Name);
      context.AddReader((IServerReader) defaultReader);
    }

    /// <summary>
    /// Needs a ServerVersionNumber of at least 11000000 and IsAzureSynapse not true; otherwise no
    /// sequence reader is added.
    /// </summary>
    public void FillSequenceReaders(IServerReaderContext context, DatabaseContainer container)
    {
      if (context.ServerInfo.ServerVersionNumber < 11000000)
        return;
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      if (property is bool && (bool) property)
        return;
      SequenceReader sequenceReader = new SequenceReader();
      sequenceReader.SetParent(container.Name);
      context.AddReader((IServerReader) sequenceReader);
    }

    /// <summary>
    /// Builds the table branch under the container. Columns, indexes, key and check constraints,
    /// triggers and foreign keys hang under the tables reader. Index columns, trigger events and
    /// foreign key columns hang one level lower, under their own readers. The spatial and full-text
    /// index readers are the only conditional parts.
    /// </summary>
    protected void FillTableReaders(IServerReaderContext context, DatabaseContainer container)
    {
      TablesReader tablesReader = new TablesReader();
      tablesReader.SetParent(container.Name);
      context.AddReader((IServerReader) tablesReader);
      TableColumnReader tableColumnReader = new TableColumnReader();
      tableColumnReader.SetParent(tablesReader.Name);
      context.AddReader((IServerReader) tableColumnReader);
      TableIndexesReader tableIndexReader = new TableIndexesReader();
      tableIndexReader.SetParent(tablesReader.Name);
      context.AddReader((IServerReader) tableIndexReader);
      IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.Table);
      indexColumnsReader.SetParent(tableIndexReader.Name);
      context.AddReader((IServerReader) indexColumnsReader);
      // Spatial indexes need a ServerVersionNumber of at least 10000000 and IsAzureSynapse not
      // true. They are parented under the table index reader, alongside index columns.
      if (context.ServerInfo.ServerVersionNumber >= 10000000)
      {
        object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
        if (!(property is bool) || !(bool) property)
        {
          SpatialIndexReader spatialIndexReader = new SpatialIndexReader(DbObjectType.Table);
          spatialIndexReader.SetParent(tableIndexReader.Name);
          context.AddReader((IServerReader) spatialIndexReader);
        }
      }
      // Full-text index readers are skipped on Azure. The full-text index reader sits directly
      // under tables, with its columns reader below it.
      if (!this.IsSqlAzure(context))
      {
        FullTextIndexReader fullTextIndexReader = new FullTextIndexReader(DbObjectType.Table);
        fullTextIndexReader.SetParent(tablesReader.Name);
        context.AddReader((IServerReader) fullTextIndexReader);
        FullTextIndexColumnsReader fullTextColumnsReader = new FullTextIndexColumnsReader(DbObjectType.Table);
        fullTextColumnsReader.SetParent(fullTextIndexReader.Name);
        context.AddReader((IServerReader) fullTextColumnsReader);
      }
      KeyConstraintReader keyConstraintReader = new KeyConstraintReader(DbObjectType.Table);
      keyConstraintReader.SetParent(tablesReader.Name);
      context.AddReader((IServerReader) keyConstraintReader);
      CheckConstraintReader checkConstraintReader = new CheckConstraintReader(DbObjectType.Table);
      checkConstraintReader.SetParent(tablesReader.Name);
      context.AddReader((IServerReader) checkConstraintReader);
      TriggerReader triggerReader = new TriggerReader(DbObjectType.Table);
      triggerReader.SetParent(tablesReader.Name);
      context.AddReader((IServerReader) triggerReader);
      TriggerEventsReader triggerEventsReader = new TriggerEventsReader(DbObjectType.Table);
      triggerEventsReader.SetParent(triggerReader.Name);
      context.AddReader((IServerReader) triggerEventsReader);
      ForeignKeyReader foreignKeyReader = new ForeignKeyReader();
      foreignKeyReader.SetParent(tablesReader.Name);
      context.AddReader((IServerReader) foreignKeyReader);
      ForeignKeyColumnsReader foreignKeyColumnsReader = new ForeignKeyColumnsReader();
      foreignKeyColumnsReader.SetParent(foreignKeyReader.Name);
      context.AddReader((IServerReader) foreignKeyColumnsReader);
    }

    /// <summary>
    /// Views get columns, triggers, trigger events, indexes and index columns on every server. The
    /// early return on Azure drops only the two full-text readers at the end, because everything
    /// before it has already been added.
    /// </summary>
    protected void FillViewReaders(IServerReaderContext context, DatabaseContainer container)
    {
      ViewsReader viewsReader = new ViewsReader();
      viewsReader.SetParent(container.Name);
      context.AddReader((IServerReader) viewsReader);
      ColumnReader columnReader = new ColumnReader(DbObjectType.View);
      columnReader.SetParent(viewsReader.Name);
      context.AddReader((IServerReader) columnReader);
      TriggerReader triggerReader = new TriggerReader(DbObjectType.View);
      triggerReader.SetParent(viewsReader.Name);
      context.AddReader((IServerReader) triggerReader);
      TriggerEventsReader triggerEventsReader = new TriggerEventsReader(DbObjectType.View);
      triggerEventsReader.SetParent(triggerReader.Name);
      context.AddReader((IServerReader) triggerEventsReader);
      ViewIndexReader viewIndexReader = new ViewIndexReader();
      viewIndexReader.SetParent(viewsReader.Name);
      context.AddReader((IServerReader) viewIndexReader);
      IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.View);
      indexColumnsReader.SetParent(viewIndexReader.Name);
      context.AddReader((IServerReader) indexColumnsReader);
      if (this.IsSqlAzure(context))
        return;
      FullTextIndexReader fullTextIndexReader = new FullTextIndexReader(DbObjectType.View);
      fullTextIndexReader.SetParent(viewsReader.Name);
      context.AddReader((IServerReader) fullTextIndexReader);
      FullTextIndexColumnsReader fullTextColumnsReader = new FullTextIndexColumnsReader(DbObjectType.View);
      fullTextColumnsReader.SetParent(fullTextIndexReader.Name);
      context.AddReader((IServerReader) fullTextColumnsReader);
    }

    /// <summary>
    /// Takes a ServerObjectReader, so any such reader can be the parent; FillServerReaders passes
    /// the databases reader. Returns with nothing added when ServerVersionNumber is below 9000000
    /// or on Azure.
    /// </summary>
    protected void FillDdlTriggerReaders(IServerReaderContext context, ServerObjectReader parentReader)
    {
      if (context.ServerInfo.ServerVersionNumber < 9000000 || this.IsSqlAzure(context))
        return;
      DdlTriggerReader childReader = new DdlTriggerReader();
      childReader.SetParent(parentReader.Name);
      context.AddReader((IServerReader) childReader);
    }

    /// <summary>
    /// Always adds seven readers. Parameters, columns, indexes, key constraints and check
    /// constraints hang under the functions reader, and index columns hang under the function index
    /// reader. The column, index column and constraint readers are built with TableValuedFunction.
    /// </summary>
    protected void FillFunctionReaders(IServerReaderContext context, DatabaseContainer container)
    {
      FunctionsReader functionsReader = new FunctionsReader();
      functionsReader.SetParent(container.Name);
      FunctionParametersReader parametersReader = new FunctionParametersReader();
      parametersReader.SetParent(functionsReader.Name);
      ColumnReader columnReader = new ColumnReader(DbObjectType.TableValuedFunction);
      columnReader.SetParent(functionsReader.Name);
      FunctionIndexReader functionIndexReader = new FunctionIndexReader();
      functionIndexReader.SetParent(functionsReader.Name);
      IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.TableValuedFunction);
      indexColumnsReader.SetParent(functionIndexReader.Name);
      KeyConstraintReader keyConstraintReader = new KeyConstraintReader(DbObjectType.TableValuedFunction);
      keyConstraintReader.SetParent(functionsReader.Name);
      CheckConstraintReader checkConstraintReader = new CheckConstraintReader(DbObjectType.TableValuedFunction);
      checkConstraintReader.SetParent(functionsReader.Name);
      context.AddReader((IServerReader) functionsReader);
      context.AddReader((IServerReader) parametersReader);
      context.AddReader((IServerReader) columnReader);
      context.AddReader((IServerReader) functionIndexReader);
      context.AddReader((IServerReader) indexColumnsReader);
      context.AddReader((IServerReader) keyConstraintReader);
      context.AddReader((IServerReader) checkConstraintReader);
    }

    /// <summary>
    /// All permission readers are assigned to one ObjectPermissionReader variable, so each
    /// specialised reader must be assignable to that type. Every one is parented under the
    /// databases reader. Counts by case: not Azure and not Synapse gives 17, Azure and not Synapse
    /// gives 7, not Azure but Synapse gives 16, and both gives 6.
    /// </summary>
    protected void FillPermissionReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      ObjectPermissionReader permissionReader;
      // Added only when not on Azure: the database permission reader and nine object permission
      // readers for broker, full-text catalog, key and certificate types.
      if (!this.IsSqlAzure(context))
      {
        permissionReader = new DatabasePermissionReader();
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.MessageType);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.Contract);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.Service);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.RemoteServiceBinding);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.Route);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.FulltextCatalog);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.AsymmetricKey);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.SymmetricKey);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
        permissionReader = new ObjectPermissionReader(DbObjectType.Certificate);
        permissionReader.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) permissionReader);
      }
      // These six permission readers are added on every server.
      permissionReader = new SchemaObjectPermissionReader();
      permissionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) permissionReader);
      permissionReader = new ColumnPermissionReader();
      permissionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) permissionReader);
      permissionReader = new ObjectPermissionReader(DbObjectType.Schema);
      permissionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) permissionReader);
      permissionReader = new ObjectPermissionReader(DbObjectType.DatabasePrincipals);
      permissionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) permissionReader);
      permissionReader = new ObjectPermissionReader(DbObjectType.Assembly);
      permissionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) permissionReader);
      permissionReader = new TypePermissionReader();
      permissionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) permissionReader);
      // XML schema collection permissions are the only ones left out on Synapse. A missing or
      // non-bool property does not stop them from being added.
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      if (property is bool && (bool) property)
        return;
      permissionReader = new ObjectPermissionReader(DbObjectType.XmlSchemaCollection);
      permissionReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) permissionReader);
    }

    /// <summary>
    /// Always adds four readers. Numbered procedures and numbered procedure parameters both name
    /// the procedures reader as parent; the numbered parameters are not placed under the numbered
    /// procedures reader.
    /// </summary>
    protected void FillProcedureReaders(IServerReaderContext context, DatabaseContainer container)
    {
      ProceduresReader proceduresReader = new ProceduresReader();
      proceduresReader.SetParent(container.Name);
      ProcedureParametersReader parametersReader = new ProcedureParametersReader();
      parametersReader.SetParent(proceduresReader.Name);
      NumberedProceduresReader numberedProceduresReader = new NumberedProceduresReader();
      numberedProceduresReader.SetParent(proceduresReader.Name);
      NumberedProcedureParametersReader numberedParametersReader = new NumberedProcedureParametersReader();
      numberedParametersReader.SetParent(proceduresReader.Name);
      context.AddReader((IServerReader) proceduresReader);
      context.AddReader((IServerReader) parametersReader);
      context.AddReader((IServerReader) numberedProceduresReader);
      context.AddReader((IServerReader) numberedParametersReader);
    }

    /// <summary>
    /// Returns early only when IsAzureSynapse is true; there is no version or Azure test. Besides
    /// security policies in the container, with predicates under them, it adds external libraries
    /// under the databases reader and library files under the library reader.
    /// </summary>
    protected void FillSecurityPolicyReaders(IServerReaderContext context, DatabasesReader databasesReader, DatabaseContainer container)
    {
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      if (property is bool && (bool) property)
        return;
      SecurityPolicyReader policyReader = new SecurityPolicyReader();
      policyReader.SetParent(container.Name);
      SecurityPredicateReader predicateReader = new SecurityPredicateReader();
      predicateReader.SetParent(policyReader.Name);
      ExternalLibraryReader libraryReader = new ExternalLibraryReader();
      libraryReader.SetParent(databasesReader.Name);
      ExternalLibraryFileReader libraryFileReader = new ExternalLibraryFileReader();
      libraryFileReader.SetParent(libraryReader.Name);
      context.AddReader((IServerReader) policyReader);
      context.AddReader((IServerReader) predicateReader);
      context.AddReader((IServerReader) libraryReader);
      context.AddReader((IServerReader) libraryFileReader);
    }

    /// <summary>
    /// Unconditionally adds aggregates and rules, both directly under the container.
    /// </summary>
    protected void FillAggregateReaders(IServerReaderContext context, DatabaseContainer container)
    {
      AggregateReader aggregateReader = new AggregateReader();
      aggregateReader.SetParent(container.Name);
      RuleReader ruleReader = new RuleReader();
      ruleReader.SetParent(container.Name);
      context.AddReader((IServerReader) aggregateReader);
      context.AddReader((IServerReader) ruleReader);
    }

    /// <summary>
    /// Query store options are added under the databases reader unless IsAzureSynapse is true;
    /// there is no version or Azure test.
    /// </summary>
    protected void FillQueryStoreReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      if (property is bool && (bool) property)
        return;
      QueryStoreOptionsReader queryStoreReader = new QueryStoreOptionsReader();
      queryStoreReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) queryStoreReader);
    }

    /// <summary>
    /// Returns early on Synapse, then again when ServerVersionNumber is below 10000000. Audit
    /// specification details hang under the database audit specification reader.
    /// </summary>
    protected void FillAuditSpecificationReaders(IServerReaderContext context, DatabasesReader databasesReader)
    {
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      if (property is bool && (bool) property)
        return;
      if (context.ServerInfo.ServerVersionNumber < 10000000)
        return;
      DatabaseAuditSpecificationReader specificationReader = new DatabaseAuditSpecificationReader();
      specificationReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) specificationReader);
      AuditSpecificationDetailReader detailReader = new AuditSpecificationDetailReader();
      detailReader.SetParent(specificationReader.Name);
      context.AddReader((IServerReader) detailReader);
    }

    /// <summary>
    /// Needs a ServerVersionNumber of at least 9000000 and IsAzureSynapse not true. Builds two
    /// chains under the databases reader: labels with sensitivity classifications below them, and
    /// information types with their classifications below them.
    /// </summary>
    protected void FillDataClassificationReader(
      IServerReaderContext context,
      DatabasesReader databasesReader)
    {
      if (context.ServerInfo.ServerVersionNumber < 9000000)
        return;
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      if (property is bool && (bool) property)
        return;
      LabelReader labelReader = new LabelReader();
      labelReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) labelReader);
      SensitivityClassificationReader classificationReader = new SensitivityClassificationReader();
      classificationReader.SetParent(labelReader.Name);
      context.AddReader((IServerReader) classificationReader);
      InformationTypeReader informationTypeReader = new InformationTypeReader();
      informationTypeReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) informationTypeReader);
      InformationTypeClassificationReader typeClassificationReader = new InformationTypeClassificationReader();
      typeClassificationReader.SetParent(informationTypeReader.Name);
      context.AddReader((IServerReader) typeClassificationReader);
    }

    /// <summary>
    /// Skipped on Azure and when ServerVersionNumber is below 9000000. Workload groups hang under
    /// resource pools, and external resource pools sit beside the pools under the databases reader.
    /// </summary>
    protected void FillResourceGovernorReaders(
      IServerReaderContext context,
      DatabasesReader databasesReader)
    {
      if (this.IsSqlAzure(context))
        return;
      if (context.ServerInfo.ServerVersionNumber < 9000000)
        return;
      ResourcePoolReader resourcePoolReader = new ResourcePoolReader();
      resourcePoolReader.SetParent(databasesReader.Name);
      WorkloadGroupReader workloadGroupReader = new WorkloadGroupReader();
      workloadGroupReader.SetParent(resourcePoolReader.Name);
      ExternalResourcePoolReader externalPoolReader = new ExternalResourcePoolReader();
      externalPoolReader.SetParent(databasesReader.Name);
      // The external pool reader is added between the pool and workload group readers. The
      // workload group reader is still added after its parent pool reader.
      context.AddReader((IServerReader) resourcePoolReader);
      context.AddReader((IServerReader) externalPoolReader);
      context.AddReader((IServerReader) workloadGroupReader);
    }

    /// <summary>
    /// Synonyms need a ServerVersionNumber of at least 9000000 and IsAzureSynapse not true.
    /// </summary>
    protected void FillSynonymReaders(IServerReaderContext context, DatabaseContainer container)
    {
      if (context.ServerInfo.ServerVersionNumber < 9000000)
        return;
      object property = ((IPropertyProvider) context.ServerInfo).GetProperty("IsAzureSynapse");
      if (property is bool && (bool) property)
        return;
      SynonymReader synonymReader = new SynonymReader();
      synonymReader.SetParent(container.Name);
      context.AddReader((IServerReader) synonymReader);
    }

    /// <summary>
    /// Gated on the ExtendedProperty flag, with no version test. A single ExtendedPropertiesReader
    /// receives SetParent twice, first with the options reader's name and then with the event
    /// session reader's name, and is then added once.
    /// </summary>
    protected void FillManagementExtendedProperties(IServerReaderContext context, DatabaseOptionsReader optionsReader, DatabaseEventSessionReader eventSessionReader)
    {
      if (!((IPropertyProvider) context.ServerInfo).IsPropertySupported("ExtendedProperty"))
        return;
      ExtendedPropertiesReader propertiesReader = new ExtendedPropertiesReader();
      propertiesReader.SetParent(optionsReader.Name);
      propertiesReader.SetParent(eventSessionReader.Name);
      context.AddReader((IServerReader) propertiesReader);
    }

    /// <summary>
    /// Needs both a ServerVersionNumber of at least 9000000 and the ExtendedProperty flag.
    /// Database, DDL trigger, schema, principal, assembly, filegroup and partition readers take the
    /// databases reader as parent. Table, view, procedure, function, type, synonym and XML schema
    /// collection readers take the container. The DDL trigger and XML schema collection readers
    /// each also need their own flag.
    /// </summary>
    protected void FillExtendedProperties(IServerReaderContext context, DatabasesReader databasesReader, DatabaseContainer container)
    {
      if (context.ServerInfo.ServerVersionNumber < 9000000 || !((IPropertyProvider) context.ServerInfo).IsPropertySupported("ExtendedProperty"))
        return;
      DatabaseExtendedPropertiesReader databaseProperties = new DatabaseExtendedPropertiesReader();
      databaseProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) databaseProperties);
      if (((IPropertyProvider) context.ServerInfo).IsPropertySupported("DdlTrigger"))
      {
        DdlTriggerExtendedPropertiesReader ddlTriggerProperties = new DdlTriggerExtendedPropertiesReader();
        ddlTriggerProperties.SetParent(databasesReader.Name);
        context.AddReader((IServerReader) ddlTriggerProperties);
      }
      TableExtendedPropertiesReader tableProperties = new TableExtendedPropertiesReader();
      tableProperties.SetParent(container.Name);
      context.AddReader((IServerReader) tableProperties);
      ViewExtendedPropertiesReader viewProperties = new ViewExtendedPropertiesReader();
      viewProperties.SetParent(container.Name);
      context.AddReader((IServerReader) viewProperties);
      ProcedureExtendedPropertiesReader procedureProperties = new ProcedureExtendedPropertiesReader();
      procedureProperties.SetParent(container.Name);
      context.AddReader((IServerReader) procedureProperties);
      FunctionExtendedPropertiesReader functionProperties = new FunctionExtendedPropertiesReader();
      functionProperties.SetParent(container.Name);
      context.AddReader((IServerReader) functionProperties);
      TypeExtendedPropertiesReader typeProperties = new TypeExtendedPropertiesReader();
      typeProperties.SetParent(container.Name);
      context.AddReader((IServerReader) typeProperties);
      SynonymExtendedPropertiesReader synonymProperties = new SynonymExtendedPropertiesReader();
      synonymProperties.SetParent(container.Name);
      context.AddReader((IServerReader) synonymProperties);
      SchemaExtendedPropertiesReader schemaProperties = new SchemaExtendedPropertiesReader();
      schemaProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) schemaProperties);
      PrincipalExtendedPropertiesReader principalProperties = new PrincipalExtendedPropertiesReader();
      principalProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) principalProperties);
      if (((IPropertyProvider) context.ServerInfo).IsPropertySupported("XmlSchemaCollection"))
      {
        XmlSchemaCollectionExtendedPropertiesReader xmlSchemaProperties = new XmlSchemaCollectionExtendedPropertiesReader();
        xmlSchemaProperties.SetParent(container.Name);
        context.AddReader((IServerReader) xmlSchemaProperties);
      }
      AssemblyExtendedPropertiesReader assemblyProperties = new AssemblyExtendedPropertiesReader();
      assemblyProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) assemblyProperties);
      FileGroupExtendedPropertiesReader fileGroupProperties = new FileGroupExtendedPropertiesReader();
      fileGroupProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) fileGroupProperties);
      PartitionFunctionExtendedPropertiesReader partitionFunctionProperties = new PartitionFunctionExtendedPropertiesReader();
      partitionFunctionProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) partitionFunctionProperties);
      PartitionSchemeExtendedPropertiesReader partitionSchemeProperties = new PartitionSchemeExtendedPropertiesReader();
      partitionSchemeProperties.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) partitionSchemeProperties);
    }

    /// <summary>
    /// Gated on the SupportsEncryptedColumns flag. The master key, encryption key and key value
    /// readers all first get the databases reader as parent.
    /// </summary>
    protected void FillColumnEncryptionReaders(
      IServerReaderContext context,
      DatabasesReader databasesReader)
    {
      if (!((IPropertyProvider) context.ServerInfo).IsPropertySupported("SupportsEncryptedColumns"))
        return;
      ColumnMasterKeysReader columnMasterKeysReader = new ColumnMasterKeysReader();
      columnMasterKeysReader.SetParent(databasesReader.Name);
      ColumnEncryptionKeysReader encryptionKeysReader = new ColumnEncryptionKeysReader();
      encryptionKeysReader.SetParent(databasesReader.Name);
      ColumnEncryptionKeyValuesReader keyValuesReader = new ColumnEncryptionKeyValuesReader();
      keyValuesReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) columnMasterKeysReader);
      context.AddReader((IServerReader) encryptionKeysReader);
      context.AddReader((IServerReader) keyValuesReader);
      // After all three readers are added, the key values reader also receives SetParent with the
      // master key reader's name and then the encryption key reader's name, so it is given three
      // parent names in all.
      keyValuesReader.SetParent(columnMasterKeysReader.Name);
      keyValuesReader.SetParent(encryptionKeysReader.Name);
    }

    /// <summary>
    /// Gated on the PlanGuide flag; adds one reader under the databases reader.
    /// </summary>
    protected void FillPlanGuide(IServerReaderContext context, DatabasesReader databasesReader)
    {
      if (!((IPropertyProvider) context.ServerInfo).IsPropertySupported("PlanGuide"))
        return;
      PlanGuideReader childReader = new PlanGuideReader();
      childReader.SetParent(databasesReader.Name);
      context.AddReader((IServerReader) childReader);
    }
  }
}

/*
 * Lists the kinds of script position used to decide which names to look up. The members have no
 * explicit values, so each takes its position counting from zero. Table is 0, View 1 and Sequence
 * 7, and DataType has the highest value.
 */
namespace Devart.SytaTor.SqlComplete
{
	/// <summary>
	/// The places in a script where names are looked up.
	/// </summary>
	public enum CodeContexts
	{
		Table,

		View,

		Ddl,

		Routine,

		Function,

		RoutineParameters,

		Trigger,

		Sequence,

		/// <summary>
		/// From here through WorkloadGroup the names run in ordinal order; for example,
		/// DataBasePropertyEx comes before DatabaseAuditSpecification, since B sorts before b.
		/// Inserting a member anywhere shifts the numeric value of every member after it. This
		/// matters wherever a value is stored or compared as a number.
		/// </summary>
		AddOffsetFetch,

		AddSensitivityClassification,

		AddSensitivityInformationType,

		AddSensitivityInformationTypeId,

		AddSensitivityLabelId,

		AfterCreate,

		AggregateFunction,

		AlterTableTarget,

		AlterType,

		AnyObject,

		ApplicationRole,

		Assemblies,

		Assembly,

		AssemblyProperty,

		AsymKeyProperty,

		AsymmetricKeys,

		AtTimeZone,

		AvailabilityGroup,

		BrokerPriority,

		BuiltInFunction,

		Catalog,

		Certificate,

		CollationProperty,

		Column,

		ColumnMasterKey,

		ColumnProperty,

		ConnectionProperty,

		Contract,

		CreateFunction,

		CreateProcedure,

		CreateTable,

		CreateView,

		Credentials,

		CryptographicProviders,

		Cursor,

		DataBasePropertyEx,

		DatabaseAuditSpecification,

		DbccCommand,

		DefaultConstraint,

		Defaults,

		Delete,

		DeleteFrom,

		Dml,

		DmlSelect,

		EncryptionKeyAlgorithm,

		Endpoint,

		EqualColumn,

		EqualTable,

		EventNotification,

		EventSession,

		Expression,

		ExternalLanguage,

		ExternalTable,

		FileGroup,

		FileGroupProperty,

		FileProperty,

		FullTextCatalog,

		FullTextCatalogProperty,

		FullTextServiceProperty,

		FullTextStoplist,

		IfAssembly,

		Index,

		IndexColumn,

		IndexKeyProperty,

		IndexProperty,

		IndexedView,

		Insert,

		InsertInto,

		Instead,

		IntoDataType,

		Join,

		JoinCondition,

		Label,

		LinkedServer,

		LocalColumn,

		LocalDefault,

		LocalObjectProcedure,

		LocalObjectTableFunction,

		LocalObjectTrigger,

		LocalObjectView,

		LocalSelectColumn,

		LocalVariable,

		Login,

		LoginProperty,

		MessageType,

		NextValueFor,

		NextValueForObject,

		ObjectAnyTable,

		ObjectColumn,

		ObjectColumnOwner,

		ObjectColumnStatistics,

		ObjectConstraint,

		ObjectFullTextStoplist,

		ObjectIndex,

		ObjectIndexStatistics,

		ObjectModule,

		ObjectOwner,

		ObjectPartitionScheme,

		ObjectProcedure,

		ObjectProperty,

		ObjectPropertyEx,

		ObjectStoredProcedureDbUpdateChecks,

		ObjectSynonym,

		ObjectTable,

		ObjectTableAndFunction,

		ObjectTableFunction,

		ObjectTableStatistics,

		ObjectTableTrigger,

		ObjectTrigger,

		ObjectTrigger3part,

		ObjectTriggerAll,

		ObjectUser,

		ObjectView,

		ObjectXmlSchemaCollection,

		OpenDatasource,

		OpenJson,

		OpenRowset,

		Openquery,

		OpenqueryOpen,

		OpenqueryOption,

		Options,

		Owner,

		OwnerForeignTable,

		OwnerFunction,

		OwnerProcedure,

		PartitionFunction,

		PartitionScheme,

		Procedure,

		QueryHint,

		QueryStore,

		Queue,

		RemoteServiceBinding,

		ResourcePool,

		Role,

		Route,

		Rule,

		SearchPropertyList,

		Select,

		SelectColumn,

		SelectColumns,

		SelectFrom,

		ServerAudit,

		ServerAuditSpecification,

		ServerProperty,

		Service,

		SessionProperty,

		SetClause,

		SetClauseColumn,

		SetClauseSelect,

		ShowStatistics,

		SqlGroupBy,

		SqlOleDbProvider,

		SqlVariantProperty,

		SubquerySelect,

		SymmetricKey,

		Synonym,

		SystemDataType,

		TableFunction,

		TableOrView,

		Truncate,

		TypeProperty,

		Update,

		UserRole,

		Variable,

		WorkloadGroup,

		/// <summary>
		/// These four follow the sorted block. A member added at the very end leaves every earlier
		/// value unchanged.
		/// </summary>
		OrderBy,

		OrderByWindow,

		DefaultValue,

		DataType
	}
}

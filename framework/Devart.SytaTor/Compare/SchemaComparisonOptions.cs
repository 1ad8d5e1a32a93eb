using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The comparison options the comparison service reads.
	/// </summary>
	public class SchemaComparisonOptions : OptionGroup, ISchemaComparisonOptions
	{
		/// <summary>
		/// Permissions of the compared principals are compared and scripted.
		/// </summary>
		[DefaultValue(true)]
		public bool CompareSecurityObjectPrivileges { get; set; }

		/// <summary>
		/// The script starts with a comment naming what it synchronizes.
		/// </summary>
		[DefaultValue(true)]
		public bool GenerateScriptHeader { get; set; }

		/// <summary>
		/// The script starts with SET TRANSACTION ISOLATION LEVEL TransactionIsolationLevel.
		/// </summary>
		[DefaultValue(false)]
		public bool AddTransactionIsolationLevel { get; set; }

		[DefaultValue(TransactionIsolationLevel.Serializable)]
		public TransactionIsolationLevel TransactionIsolationLevel { get; set; }

		/// <summary>
		/// The header leaves out the ignore options.
		/// </summary>
		[DefaultValue(false)]
		public bool OmitIgnoreOptions { get; set; }

		/// <summary>
		/// Whether the whole database or only its schema objects are synchronized.
		/// </summary>
		public SynchronizeType SynchronizeType { get; set; }

		public bool IgnorePermissions { get; set; }

		public bool IgnoreComments { get; set; }

		public bool QuoteObjectNames { get; set; }

		public bool BackupDatabase { get; set; }

		public bool UseCreateOrAlter { get; set; }

		public bool IgnoreSignatures { get; set; }

		public bool IgnoreTemporalHistoryTable { get; set; }

		/// <summary>
		/// Every kind of object is compared, whatever the object-type filter of the comparison
		/// holds (source control compares every kind).
		/// </summary>
		public bool IgnoreObjectTypeFilter { get; set; }

		/// <summary>
		/// Runs of white space count as one blank when definitions are compared.
		/// </summary>
		[DefaultValue(true)]
		public bool IgnoreWhiteSpace { get; set; }

		/// <summary>
		/// Letters are compared without case when definitions are compared.
		/// </summary>
		[DefaultValue(false)]
		public bool IgnoreCase { get; set; }

		/// <summary>
		/// The permissions of users are not compared (set with IgnorePermissions).
		/// </summary>
		public bool IgnoreUserPermissions { get; set; }

		public bool CompareDatabaseProperties { get; set; }

		public bool IgnoreDatabaseExtendedProperties { get; set; }

		public bool IgnoreTableDMLTriggers { get; set; }

		public bool IgnoreDMLTriggerState { get; set; }

		public bool DecryptEncryptedObjects { get; set; }

		public bool IgnoreWithEncryption { get; set; }

		public bool IgnoreFilegroupsPartitionSchemes { get; set; }

		public bool IgnoreNextFilegroups { get; set; }

		public bool IgnoreConstraintsNames { get; set; }

		public bool IgnoreConstraintSystemNames { get; set; }

		public bool IgnoreDataTypesInColumn { get; set; }

		public bool IgnoreClrDataTypesInColumn { get; set; }

		/// <summary>
		/// How the scripts of a scripts folder are laid out (a group of its own, not an option).
		/// </summary>
		[Browsable(false)]
		public IOptionGroup ScriptsFolderStructureOptions
		{
			get { return scriptsFolderStructureOptions; }
		}

		private readonly ScriptsFolderStructureOptions scriptsFolderStructureOptions = new ScriptsFolderStructureOptions();

		/// <summary>
		/// The synchronization script runs as one transaction.
		/// </summary>
		[DefaultValue(true)]
		public bool ExecuteAsSingleTransaction { get; set; }

		/// <summary>
		/// The backup of the target is written to a folder of its own.
		/// </summary>
		[DefaultValue(true)]
		public bool CreateBackupFolder { get; set; }

		[DefaultValue(false)]
		public bool NeedCompressBackup { get; set; }

		[DefaultValue(false)]
		public bool AddBackupType { get; set; }

		/// <summary>
		/// The kind of backup made when AddBackupType is set.
		/// </summary>
		[DefaultValue(SyncBackupType.Full)]
		public SyncBackupType BackupType { get; set; }

		/// <summary>
		/// The backup file name gets a suffix.
		/// </summary>
		[DefaultValue(false)]
		public bool BackupExtension { get; set; }

		/// <summary>
		/// The suffix of the backup file name (BackupExtension).
		/// </summary>
		[DefaultValue(null)]
		public string BackupExtensionName { get; set; }

		/// <summary>
		/// CLR assemblies are synchronized through copies of their files.
		/// </summary>
		[DefaultValue(false)]
		public bool SynchronizeAsmViaFiles { get; set; }

		/// <summary>
		/// The file a synchronization script is saved to.
		/// </summary>
		[DefaultValue(null)]
		public string SynchronizationFileName { get; set; }

		/// <summary>
		/// The saved synchronization script is opened in an editor.
		/// </summary>
		[DefaultValue(true)]
		public bool OpenScriptInEditor { get; set; } = true;

		/// <summary>
		/// Whether a script runs before the changes (Before), and which (embedded or a file).
		/// </summary>
		[DefaultValue(ExecuteCustomScriptType.None)]
		public ExecuteCustomScriptType ExecuteCustomScriptTypeBefore { get; set; }

		[DefaultValue(ExecuteCustomScriptType.None)]
		public ExecuteCustomScriptType ExecuteCustomScriptTypeAfter { get; set; }

		[DefaultValue(null)]
		public string EmbeddedScriptBefore { get; set; }

		[DefaultValue(null)]
		public string EmbeddedScriptAfter { get; set; }

		[DefaultValue(null)]
		public string ExternalScriptBefore { get; set; }

		[DefaultValue(null)]
		public string ExternalScriptAfter { get; set; }

		/// <summary>
		/// The script before the changes starts with USE of the target database.
		/// </summary>
		[DefaultValue(false)]
		public bool IncludeStatementUSEBefore { get; set; }

		[DefaultValue(false)]
		public bool IncludeStatementUSEAfter { get; set; }

		/// <summary>
		/// The folder the target database is backed up to.
		/// </summary>
		[DefaultValue(null)]
		public string BackupPathName { get; set; }

		/// <summary>
		/// The folder assembly files are copied to.
		/// </summary>
		[DefaultValue(null)]
		public string AssembliesStoragePath { get; set; }

		/// <summary>
		/// The script checks that the target is as the comparison found it before it changes it.
		/// </summary>
		[DefaultValue(false)]
		public bool CheckInconsistency { get; set; }

		/// <summary>
		/// Modules are created WITH ENCRYPTION.
		/// </summary>
		[DefaultValue(false)]
		public bool AddWithEncryption { get; set; }

		/// <summary>
		/// The data of rebuilt tables is checked after the synchronization.
		/// </summary>
		[DefaultValue(false)]
		public bool VerifyTableData { get; set; }

		/// <summary>
		/// Each statement is wrapped in error handling (without a single transaction).
		/// </summary>
		[DefaultValue(false)]
		public bool AddingErrorHandling { get; set; }

		/// <summary>
		/// The DDL of keys and certificates is written as comments.
		/// </summary>
		[DefaultValue(true)]
		public bool CommentDdlForKeysCertificates { get; set; }

		/// <summary>
		/// Changed objects are dropped and created instead of altered.
		/// </summary>
		[DefaultValue(false)]
		public bool DropCreateOnly { get; set; }

		// Options of generated scripts (schema export): set from the Generate Scripts options, not shown on the comparison pages.

		/// <summary>
		/// With IncludeUseDatabase: after the USE batch, SET NOEXEC ON when the session is in another database (a failed USE runs nothing more).
		/// </summary>
		[Browsable(false)]
		public bool IncludeSetNoExec { get; set; }

		[Browsable(false)]
		[DefaultValue(true)]
		public bool UseSubSchemaNamePrefix { get; set; }

		[Browsable(false)]
		public bool IgnoreCollations { get; set; }

		[Browsable(false)]
		public bool IgnoreDatabaseObjectExtendedProperties { get; set; }

		[Browsable(false)]
		public bool IgnoreStatistics { get; set; }

		[Browsable(false)]
		public bool IgnoreAuthorization { get; set; }

		[Browsable(false)]
		public bool IgnoreDefaultConstraints { get; set; }

		/// <summary>
		/// The script carries no comments.
		/// </summary>
		[Browsable(false)]
		public bool ExcludeComments { get; set; }

		/// <summary>
		/// The script PRINTs what it does (e.g. the table whose data follows).
		/// </summary>
		[Browsable(false)]
		public bool IncludePrintComments { get; set; }

		/// <summary>
		/// The script begins with USE of its database.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(true)]
		public bool IncludeUseDatabase { get; set; }

		/// <summary>
		/// The script creates its database first (from master).
		/// </summary>
		[Browsable(false)]
		public bool ScriptCreateDatabase { get; set; }

		[Browsable(false)]
		public bool CheckObjectExistence { get; set; }

		[Browsable(false)]
		public bool IgnoreCheckConstraints { get; set; }

		[Browsable(false)]
		public bool IgnoreChangeTracking { get; set; }

		[Browsable(false)]
		public bool IgnoreDataCompression { get; set; }

		[Browsable(false)]
		public bool IgnoreForeignKeys { get; set; }

		[Browsable(false)]
		public bool IgnoreFullTextSearch { get; set; }

		[Browsable(false)]
		public bool IgnoreIndexes { get; set; }

		[Browsable(false)]
		public bool IgnorePrimaryKeys { get; set; }

		[Browsable(false)]
		public bool IgnoreUniqueKeys { get; set; }

		[Browsable(false)]
		public bool IgnoreSensitivity { get; set; }

		/// <summary>
		/// Server-level objects (logins) are taken with the database's objects.
		/// </summary>
		[Browsable(false)]
		public bool CompareServerObjects { get; set; }

		[Browsable(false)]
		public bool IgnoreUserDefaultSchema { get; set; }

		[Browsable(false)]
		public bool IgnoreDefaultCollations { get; set; }

		[Browsable(false)]
		public bool IgnoreReplicatedTables { get; set; }

		[Browsable(false)]
		public bool IgnoreReplicatedProcedures { get; set; }

		[Browsable(false)]
		public bool IgnoreReplicatedSchemas { get; set; }

		[Browsable(false)]
		public bool IgnoreReplicatedRoles { get; set; }

		[Browsable(false)]
		public bool IgnoreReplicationTriggers { get; set; }

		[Browsable(false)]
		public bool IgnoreLogins { get; set; }

		/// <summary>
		/// The script holds the statements only: no USE/NOEXEC guards around them.
		/// </summary>
		[Browsable(false)]
		public bool PureScript { get; set; }

		private readonly System.Collections.Generic.List<IOptionGroup> optionGroups = new System.Collections.Generic.List<IOptionGroup>();

		/// <summary>
		/// The provider-specific option groups registered with these options.
		/// </summary>
		[Browsable(false)]
		public System.Collections.Generic.IList<IOptionGroup> OptionGroups
		{
			get { return optionGroups; }
		}

		public void RegisterOptionGroup(IOptionGroup group)
		{
			if (group != null && !optionGroups.Contains(group))
			{
				optionGroups.Add(group);
			}
		}
	}
}

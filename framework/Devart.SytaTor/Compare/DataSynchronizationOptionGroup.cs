using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The options of a data synchronization: where the script goes (SynchronizeType,
	/// SynchronizationFileName, OpenScriptInEditor), the scripts run before and after it, the
	/// backup of the changed database and how the rows are written; it carries the comparison's
	/// options too.
	/// </summary>
	public class DataSynchronizationOptionGroup : ComparisonOptionsContainer
	{
		[DefaultValue(SynchronizeType.Script)]
		public SynchronizeType SynchronizeType { get; set; }

		[DefaultValue(null)]
		public string SynchronizationFileName { get; set; }

		[DefaultValue(true)]
		public bool OpenScriptInEditor { get; set; }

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

		public bool IncludeStatementUSEBefore { get; set; }

		public bool IncludeStatementUSEAfter { get; set; }

		[DefaultValue(true)]
		public bool IncludeUseDatabase { get; set; }

		public bool BackupDatabase { get; set; }

		public bool NeedCompressBackup { get; set; }

		[DefaultValue(null)]
		public string BackupPathName { get; set; }

		[DefaultValue(true)]
		public bool CreateBackupFolder { get; set; }

		[DefaultValue(false)]
		public bool AddBackupType { get; set; }

		[DefaultValue(SyncBackupType.Full)]
		public SyncBackupType BackupType { get; set; }

		[DefaultValue(false)]
		public bool BackupExtension { get; set; }

		[DefaultValue(null)]
		public string BackupExtensionName { get; set; }

		public bool AddTransactionIsolationLevel { get; set; }

		[DefaultValue(TransactionIsolationLevel.Serializable)]
		public TransactionIsolationLevel TransactionIsolationLevel { get; set; }

		[DefaultValue(true)]
		public bool DisableForeignKeys { get; set; }

		public bool DropKeys { get; set; }

		public bool DropCheckConstraints { get; set; }

		public bool RestoreConstraintsWithCheck { get; set; }

		public bool DisableDmlTriggers { get; set; }

		/// <summary>
		/// Large values are written to files under FileStoragePath and loaded from there.
		/// </summary>
		public bool SynchronizeViaFiles { get; set; }

		[DefaultValue(null)]
		public string FileStoragePath { get; set; }

		public bool ExecuteAsSingleTransaction { get; set; }

		public bool AddingErrorHandling { get; set; }
	}
}

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// A connection that reads a database backup file instead of a server; the backup's own
	/// folder is on the local file system.
	/// </summary>
	public interface ISqlBackupConnectionSupport : IDataConnectionSupport
	{
		/// <summary>
		/// The backup files the database is read from.
		/// </summary>
		System.Collections.Generic.ICollection<string> BackupFiles { get; }

		/// <summary>
		/// The backup set of the files that is read.
		/// </summary>
		object BackupSet { get; }

		/// <summary>
		/// Sets the backup files and the backup set to read.
		/// </summary>
		void SetConnectionInfo(System.Collections.Generic.ICollection<string> backupFiles, object backupSet);
	}
}

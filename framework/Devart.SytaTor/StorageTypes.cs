using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// The kinds of source or target a comparison reads or an export writes; a set of them is
	/// combined with |. Several names stand for one kind, as the callers spell it.
	/// </summary>
	[Flags]
	public enum StorageTypes
	{
		None = 0,

		/// <summary>
		/// A live SQL Server database.
		/// </summary>
		SqlServerDb = 1,
		Database = SqlServerDb,
		DbConnection = SqlServerDb,
		SqlDatabase = SqlServerDb,
		Server = SqlServerDb,
		DbProviderObject = SqlServerDb,

		/// <summary>
		/// A snapshot file (the objects as XML).
		/// </summary>
		Snapshot = 2,
		SchemaFd = Snapshot,
		XMLFile = Snapshot,
		DatabaseWithSchemaOnly = Snapshot,

		/// <summary>
		/// A scripts folder (one .sql file per object).
		/// </summary>
		Folder = 4,
		ScriptFolder = Folder,
		ScriptsFolder = Folder,
		Script = Folder,
		SqlScript = Folder,
		Catalog = Folder,
		FileStorage = Folder,

		/// <summary>
		/// A database backup (.bak), read as a virtual database.
		/// </summary>
		Backup = 8,
		BackUp = Backup,
		BackupFile = Backup,
		DataBackup = Backup,
		VirtualDatabase = Backup,

		/// <summary>
		/// A revision of a source control repository.
		/// </summary>
		Repository = 16,
		SourceControl = Repository,
		VersionControlSystem = Repository,
		SourceControlLevel10 = Repository,

		/// <summary>
		/// An Azure SQL database.
		/// </summary>
		SqlAzureDb = 32,
		SqlAzure = SqlAzureDb,
		Azure = SqlAzureDb,

		/// <summary>
		/// A SQL Server Compact file.
		/// </summary>
		Sdf = 64,

		/// <summary>
		/// A SQL Server LocalDB instance.
		/// </summary>
		SqlServerLocalDB = 128
	}
}

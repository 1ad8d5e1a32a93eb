namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// The values a destination control (a connection, a database on it) lets its page bind to.
	/// </summary>
	public enum DestinationProperty
	{
		/// <summary>
		/// The chosen connection (IDataConnectionSupport).
		/// </summary>
		Connection,

		/// <summary>
		/// The support of the chosen connection (IDataConnectionSupport).
		/// </summary>
		DataConnectionSupport,

		/// <summary>
		/// The chosen database (string).
		/// </summary>
		Database,

		/// <summary>
		/// The connection (IDataConnectionSupport) of a database destination.
		/// </summary>
		ConnectionInfo,

		/// <summary>
		/// The file of a snapshot destination.
		/// </summary>
		SnapshotPath,

		BackupFiles,

		BackupSet,

		BackupVersion,

		/// <summary>
		/// The server a backup is read on.
		/// </summary>
		DataSource,

		CommentsEncoding,

		ServerVersion,

		Collation,

		SchemaName,

		RepositoryInfo,

		RevisionId,

		/// <summary>
		/// True when a scripts folder takes its server version and collation from the other side.
		/// </summary>
		UseLockedMetadataSource,

		/// <summary>
		/// True when the side takes its server version and collation from the other side (the
		/// data comparison's name of UseLockedMetadataSource).
		/// </summary>
		Reverse = UseLockedMetadataSource,

		/// <summary>
		/// The backup files of a backup destination (the data comparison's name of BackupFiles).
		/// </summary>
		BackupFileNames = BackupFiles,

		/// <summary>
		/// The backup set as the destination stored it.
		/// </summary>
		BackupSetBackStore = BackupSet,

		/// <summary>
		/// The folder of a scripts folder destination (the data comparison's names of SchemaName,
		/// which holds the folder).
		/// </summary>
		FolderPath = SchemaName,
		Schema = SchemaName
	}
}

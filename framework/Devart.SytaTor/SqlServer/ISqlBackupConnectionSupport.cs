namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// A connection that reads a database backup file instead of a server; the backup's own
	/// folder is on the local file system.
	/// </summary>
	public interface ISqlBackupConnectionSupport : IDataConnectionSupport
	{
	}
}

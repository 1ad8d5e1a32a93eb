using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The isolation level a synchronization script sets for its transaction.
	/// </summary>
	public enum SyncTransactionIsolationLevel
	{
		[StringValue("READ UNCOMMITTED")]
		ReadUncommitted,

		[StringValue("READ COMMITTED")]
		ReadCommitted,

		[StringValue("REPEATABLE READ")]
		RepeatableRead,

		[StringValue("SNAPSHOT")]
		Snapshot,

		[StringValue("SERIALIZABLE")]
		Serializable
	}
}

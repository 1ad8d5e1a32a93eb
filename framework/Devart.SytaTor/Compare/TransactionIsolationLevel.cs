namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The isolation level a synchronization script sets (SchemaComparisonOptions).
	/// </summary>
	public enum TransactionIsolationLevel
	{
		ReadUncommitted,
		ReadCommitted,
		RepeatableRead,
		Snapshot,
		Serializable
	}
}

namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// An object whose data lies on a filegroup or a partition scheme.
	/// </summary>
	public interface IDataStorageModel
	{
		/// <summary>
		/// The filegroup or partition scheme the data lies on; null when none is named.
		/// </summary>
		IDbObjectReference Storage { get; set; }

		/// <summary>
		/// The column the partition scheme partitions by.
		/// </summary>
		IDbObjectReference PartitionColumn { get; set; }

		bool IsDefaultFileGroup { get; set; }
	}
}

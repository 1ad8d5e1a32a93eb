namespace Devart.SytaTor.IndexManager.SqlServer
{
	using IndexManagement;

	/// <summary>
	/// One index partition as RefreshTask reads it: its names, its fragmentation and size, and
	/// the action that the thresholds give it.
	/// </summary>
	internal class IndexInfo
	{
		public string SchemaName { get; set; }

		public string ParentName { get; set; }

		public string IndexName { get; set; }

		public string IndexType { get; set; }

		/// <summary>
		/// "Table" or "View".
		/// </summary>
		public string ParentType { get; set; }

		/// <summary>
		/// avg_fragmentation_in_percent.
		/// </summary>
		public double FragmentationStat { get; set; }

		public long PageCount { get; set; }

		public int PartitionNumber { get; set; }

		public long RecordCount { get; set; }

		/// <summary>
		/// The index lies on a partition scheme: its script names the partition.
		/// </summary>
		public bool IsPartitioned { get; set; }

		/// <summary>
		/// The index may be rebuilt online.
		/// </summary>
		public bool CanRebuild { get; set; }

		public IndexMaintenanceAction ActionType { get; set; }

		/// <summary>
		/// The same index as the script builder takes it.
		/// </summary>
		public IndexItem ToIndexItem()
		{
			IndexItem item = new IndexItem();
			item.SetDatabaseName(SchemaName);
			item.ParentName = ParentName;
			item.SetIndexName(IndexName);
			item.SetIndexType(IndexType);
			item.ParentType = ParentType;
			item.SetIndexFragmentation(FragmentationStat);
			item.SetIndexSizePages(PageCount);
			item.PartitionNumber = PartitionNumber;
			item.SetPartitionRowCount(RecordCount);
			item.SetIsChecked(IsPartitioned);
			item.SetIsEnabled(CanRebuild);
			item.ActionType = ActionType == IndexMaintenanceAction.Rebuild ? IndexOperation.Rebuild : ActionType == IndexMaintenanceAction.Reorganize ? IndexOperation.Reorganize : IndexOperation.None;
			return item;
		}
	}
}

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The counters of one plan node in a live snapshot (from the node's OperatorProfile).
	/// </summary>
	internal class PopularCounter
	{
		public PopularCounter(OperatorProfile profile)
		{
			PlanInstanceId = profile.NodeId;
			RowCount = profile.RowCount;
			ElapsedTime = profile.ElapsedTime;
		}

		/// <summary>
		/// The plan node (NodeId) the counters belong to.
		/// </summary>
		public int? PlanInstanceId { get; private set; }

		public long RowCount { get; private set; }

		public long ElapsedTime { get; private set; }
	}
}

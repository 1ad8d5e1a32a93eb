namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// How a synchronization changes an object that differs.
	/// </summary>
	public enum RebuildType
	{
		/// <summary>
		/// The object is altered (or dropped and created).
		/// </summary>
		None,

		/// <summary>
		/// The table is made again and its rows copied.
		/// </summary>
		Rebuild,

		/// <summary>
		/// The table's history table is dropped with its versioning.
		/// </summary>
		HistoryTableDelete
	}
}

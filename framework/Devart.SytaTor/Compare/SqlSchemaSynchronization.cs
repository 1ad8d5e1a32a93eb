namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The synchronization of a SQL Server schema comparison: it makes one side like the other.
	/// </summary>
	public class SqlSchemaSynchronization
	{
		public IMetadataProvider SourceProvider { get; set; }

		public IMetadataProvider TargetProvider { get; set; }

		/// <summary>
		/// True when the target is changed to match the source; false for the other direction.
		/// </summary>
		public bool SourceToTargetDirection { get; set; }
	}
}

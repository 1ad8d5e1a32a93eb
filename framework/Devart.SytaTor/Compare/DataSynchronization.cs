namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The synchronization of a data comparison: it makes the rows of one side like the other's.
	/// </summary>
	public class DataSynchronization : ISynchronizationRoutine
	{
		public IMetadataProvider SourceProvider { get; set; }

		public IMetadataProvider TargetProvider { get; set; }

		/// <summary>
		/// The synchronization options.
		/// </summary>
		public Devart.Shell.IOptionGroup Options { get; set; }

		/// <summary>
		/// True when the target is changed to match the source; false for the other direction.
		/// </summary>
		public bool SourceToTargetDirection { get; set; }
	}
}

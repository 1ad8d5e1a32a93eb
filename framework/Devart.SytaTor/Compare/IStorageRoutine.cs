namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison or synchronization between two sides.
	/// </summary>
	public interface IStorageRoutine
	{
		IMetadataProvider SourceProvider { get; }

		IMetadataProvider TargetProvider { get; }

		/// <summary>
		/// The options the routine runs with (a copy of the caller's, which it may change).
		/// </summary>
		Devart.Shell.IOptionGroup Options { get; set; }
	}
}

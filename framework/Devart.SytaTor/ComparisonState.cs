namespace Devart.SytaTor
{
	/// <summary>
	/// How an object of a comparison stands between the two sides.
	/// </summary>
	public enum ComparisonState
	{
		/// <summary>
		/// Both sides hold the object with the same definition.
		/// </summary>
		Equal,

		/// <summary>
		/// Both sides hold the object with different definitions.
		/// </summary>
		Different,

		/// <summary>
		/// Only the source holds the object.
		/// </summary>
		SourceOnly,

		/// <summary>
		/// Only the target holds the object.
		/// </summary>
		TargetOnly
	}
}

namespace Devart.SytaTor
{
	/// <summary>
	/// What a script location is.
	/// </summary>
	public enum LocationType
	{
		/// <summary>
		/// A script file or document.
		/// </summary>
		Script,

		/// <summary>
		/// Text that is parsed once and then thrown away, e.g. an object's source text.
		/// </summary>
		TempScript
	}
}

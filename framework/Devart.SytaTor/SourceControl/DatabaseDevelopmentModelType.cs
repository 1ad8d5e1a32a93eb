namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// How a linked database is developed.
	/// </summary>
	public enum DatabaseDevelopmentModelType
	{
		/// <summary>
		/// Each developer works on a database of their own.
		/// </summary>
		Dedicated,

		/// <summary>
		/// The developers work on one database together.
		/// </summary>
		Shared
	}
}

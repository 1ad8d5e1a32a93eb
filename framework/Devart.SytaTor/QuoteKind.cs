namespace Devart.SytaTor
{
	/// <summary>
	/// The quotes ISchemaObjectNameConverter.Build puts around each part.
	/// </summary>
	public enum QuoteKind
	{
		/// <summary>
		/// Only the parts that need it are quoted.
		/// </summary>
		None,

		/// <summary>
		/// Every part in [brackets].
		/// </summary>
		Brackets,

		/// <summary>
		/// Every part in "double quotes".
		/// </summary>
		DoubleQuotes
	}
}

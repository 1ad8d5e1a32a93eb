namespace Devart.SytaTor
{
	/// <summary>
	/// How SQL Search searches. The search window offers Objects, Attributes,
	/// Attributes_AbsoluteMatch and DataSearch; a find provider works in Metadata, Ddl or Data
	/// (ObjectSearchModes.GetProviderMode pairs them).
	/// </summary>
	public enum ObjectSearchMode
	{
		/// <summary>
		/// The window's search by object name.
		/// </summary>
		Objects,

		/// <summary>
		/// The window's search in the objects' definitions (DDL).
		/// </summary>
		Attributes,

		/// <summary>
		/// As Attributes, the whole text matching.
		/// </summary>
		Attributes_AbsoluteMatch,

		/// <summary>
		/// The window's search in the rows of tables and views.
		/// </summary>
		DataSearch,

		/// <summary>
		/// The provider's search by name in the catalog.
		/// </summary>
		Metadata,

		/// <summary>
		/// The provider's search in the definitions.
		/// </summary>
		Ddl,

		/// <summary>
		/// The provider's search in the data.
		/// </summary>
		Data
	}
}

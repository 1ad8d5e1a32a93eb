namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// How a documentation member is shown on a page. The builders render the first names; the
	/// other names are those the object-kind builders emit and stand for the same rendering.
	/// </summary>
	public enum PresentationType
	{
		/// <summary>
		/// A plain value: a row of a property table or a cell of a table.
		/// </summary>
		Property,

		/// <summary>
		/// A block of text.
		/// </summary>
		Text,

		/// <summary>
		/// A coloured SQL script.
		/// </summary>
		Script,

		/// <summary>
		/// A table with one row per model.
		/// </summary>
		Table,

		/// <summary>
		/// A list of models or values.
		/// </summary>
		List,

		/// <summary>
		/// A list of which only the included items are shown.
		/// </summary>
		ListOfIncluded,

		/// <summary>
		/// A name/value table of properties.
		/// </summary>
		PropertyTable,

		/// <summary>
		/// A two-column table of names and descriptions.
		/// </summary>
		TableNameDescription,

		/// <summary>
		/// The sections a user may include (UI mode only).
		/// </summary>
		SectionsToInclude,

		/// <summary>
		/// Code text.
		/// </summary>
		Code,

		String = Property,
		Label = Property,
		LookRight = Property,
		Rtf = Text,
		LargeText = Script,
		Grid = Table,
		SubModelArray = Table,
		Links = List,
		UsingList = List,
		DisplayList = List,
		SubModelList = List
	}
}

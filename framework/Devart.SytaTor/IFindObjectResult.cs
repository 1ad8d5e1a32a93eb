namespace Devart.SytaTor
{
	/// <summary>
	/// An object SQL Search found: where it is, its name and type, its parent (for a column, an
	/// index or a key) and, for a search in definitions or data, the text that matched.
	/// </summary>
	public interface IFindObjectResult
	{
		/// <summary>
		/// The database.
		/// </summary>
		string Owner { get; }

		/// <summary>
		/// The schema; null for objects outside schemas (users, roles, schemas themselves).
		/// </summary>
		string Schema { get; }

		string Name { get; }

		/// <summary>
		/// The full type name, e.g. "Table", "ScalarFunction".
		/// </summary>
		string ObjectType { get; }

		string ParentName { get; }

		string ParentType { get; }

		/// <summary>
		/// The name as a script writes it: schema.name (quoted where needed).
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// The text that matched (a column of a data search); empty for a search by name.
		/// </summary>
		string FoundText { get; set; }

		/// <summary>
		/// The connection the object was found on.
		/// </summary>
		IDataConnectionSupport ConnectionSupport { get; set; }
	}
}

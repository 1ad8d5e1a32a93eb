namespace Devart.SytaTor
{
	/// <summary>
	/// A reference to an object by name: its owner (Parent: the schema, whose Parent is the
	/// database), its kind and, once resolved, the object's model.
	/// </summary>
	public interface IDbObjectReference
	{
		/// <summary>
		/// The referred object's name (without its owners); the model's name when none is set.
		/// </summary>
		string Name { get; set; }

		DbObjectType ObjectType { get; set; }

		/// <summary>
		/// The referred object's kind (the same as ObjectType).
		/// </summary>
		DbObjectType Type { get; set; }

		IDbObjectReference Parent { get; set; }

		/// <summary>
		/// The referred object's model; null until resolved.
		/// </summary>
		IDbObjectModel Object { get; set; }

		DbObjectReferenceType ReferenceType { get; set; }

		/// <summary>
		/// What else tells the referred object apart (the number of a numbered procedure body).
		/// </summary>
		object Data { get; set; }

		/// <summary>
		/// Where the reference stands (a ScriptLocation for a reference found in a script).
		/// </summary>
		ILocation Location { get; set; }
	}
}

namespace Devart.SytaTor
{
	/// <summary>
	/// How an object refers to another.
	/// </summary>
	public enum DbObjectReferenceType
	{
		/// <summary>
		/// An owner: the schema of an object, the database of a schema.
		/// </summary>
		Default,

		/// <summary>
		/// The object a trigger, index or synonym belongs to or stands for.
		/// </summary>
		Object,

		/// <summary>
		/// A table or view that the object's code reads or writes, or a key refers to.
		/// </summary>
		ForeignKey,

		/// <summary>
		/// A procedure or function the object's code calls.
		/// </summary>
		Proc
	}
}

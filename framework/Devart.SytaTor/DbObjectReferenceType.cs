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
		Proc,

		/// <summary>
		/// No particular role.
		/// </summary>
		None,

		/// <summary>
		/// The principal that owns the object.
		/// </summary>
		Owner,

		/// <summary>
		/// The filegroup of the text, image and large values of a table.
		/// </summary>
		TextImageFileGroup,

		/// <summary>
		/// The filegroup or partition scheme of the FILESTREAM data of a table.
		/// </summary>
		FileStreamFileGroup,

		/// <summary>
		/// The history table of a system-versioned table.
		/// </summary>
		HistoryTable,

		/// <summary>
		/// The assembly a CLR object is read from.
		/// </summary>
		StorageRead,

		/// <summary>
		/// An object tied to this one (the activation procedure of a queue).
		/// </summary>
		TiedObject,

		/// <summary>
		/// Where the object is stored (the filegroup of a queue).
		/// </summary>
		Location,

		/// <summary>
		/// An object the object depends on.
		/// </summary>
		Dependency,

		/// <summary>
		/// Any other reference.
		/// </summary>
		General,

		/// <summary>
		/// A column of a key or index.
		/// </summary>
		IndexKey,

		/// <summary>
		/// The data type of a parameter.
		/// </summary>
		Parameter
	}
}

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// The data type of a column (IDbColumn's DataType).
	/// </summary>
	public interface IDbColumnType
	{
		/// <summary>
		/// The type's name as a script writes it, lower case.
		/// </summary>
		string Name { get; }

		bool IsNumeric { get; }

		/// <summary>
		/// Character types of a set length (char, varchar, nchar, nvarchar).
		/// </summary>
		bool IsString { get; }

		/// <summary>
		/// The large text types (text, ntext).
		/// </summary>
		bool IsText { get; }

		bool IsBinary { get; }
	}
}

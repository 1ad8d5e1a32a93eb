namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A column of a table or view (its OwnerObject).
	/// </summary>
	public interface IDbColumn : IDbObject
	{
		IDbColumnType DataType { get; }

		/// <summary>
		/// True for a column whose values the server computes.
		/// </summary>
		bool IsComputed { get; }
	}
}

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// The data type of a column (IDbColumn's DataType).
	/// </summary>
	public interface IDbColumnType
	{
	}
}

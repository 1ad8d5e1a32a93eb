namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A column of a table or view (its OwnerObject).
	/// </summary>
	public interface IDbColumn : IDbObject
	{
	}
}

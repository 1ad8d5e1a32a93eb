namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A stored procedure as an object of the object explorer.
	/// </summary>
	public interface IDbProcedure : IDbObject
	{
	}
}

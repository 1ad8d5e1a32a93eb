using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor
{
	/// <summary>
	/// A database as an object of the object explorer: its name and the connection it is on.
	/// </summary>
	public interface IDatabase : IDbObject
	{
	}
}

namespace Devart.SytaTor
{
	/// <summary>
	/// The objects of a connection as the explorer holds them; changes to them go to the server.
	/// </summary>
	public interface IDbObjectHierarchy
	{
		/// <summary>
		/// Drops the object on the server.
		/// </summary>
		/// <param name="dbObject">The object (its Owner is the database).</param>
		/// <param name="refreshParent">True refreshes the explorer's node of the owner afterwards.</param>
		void DeleteObject(DbObjects.IDbObject dbObject, bool refreshParent);
	}
}

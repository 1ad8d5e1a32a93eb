using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor
{
	/// <summary>
	/// The objects of one connection that the tools share while they work on them (e.g. the
	/// database whose security a schema export fills).
	/// </summary>
	public interface IDbObjectManager
	{
		/// <summary>
		/// The database of the connection's server by name (the same object on every call), or
		/// null when the name is empty; context is the lock the caller holds, or null.
		/// </summary>
		IDbObject FindDatabase(string name, LockConnectionContext context = null);
	}
}

using System.Data;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// A provider connection that an IDataConnectionSupport lends out (LockConnection) and takes
	/// back (UnlockConnection). Open is allowed on a connection that is already open.
	/// </summary>
	public interface IDbConnectionExtension : IDbConnection
	{
	}
}

using System.Collections.Generic;

namespace Devart.SytaTor.FindInvalidObjects.Interfaces
{
	/// <summary>
	/// Fills the lists the Find Invalid Objects operation is set up with.
	/// </summary>
	public interface IFindInvalidObjectConnectionProvider
	{
		/// <summary>
		/// The names of the databases of the connection's server.
		/// </summary>
		IEnumerable<string> GetDatabases(IDataConnectionSupport connection);

		/// <summary>
		/// The full names of the object types the operation can check.
		/// </summary>
		IEnumerable<string> GetObjectTypes();
	}
}

using System.Collections.Generic;

namespace Devart.SytaTor.UI.Interfaces
{
	/// <summary>
	/// A destination presenter that also offers the databases of a connection.
	/// </summary>
	public interface IDatabaseDestinationPresenter : IConnectionDestinationPresenter
	{
		/// <summary>
		/// The names of the databases the connection's server has online.
		/// </summary>
		IList<string> GetDatabases(IDataConnectionSupport connectionSupport);
	}
}

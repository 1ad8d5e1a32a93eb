using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Reads the database names of a connection through the provider's object cache.
	/// </summary>
	internal class DatabaseComboBoxPresenter : IDatabaseComboBoxPresenter
	{
		public IEnumerable<string> GetDatabaseNames(IDataConnectionSupport connection)
		{
			if (connection == null)
			{
				return Enumerable.Empty<string>();
			}
			IDbObjectCache cache = ServiceManager.GetContainer(connection.Provider).Resolve<IDbObjectCache>();
			return cache.GetDatabaseNames(connection) ?? Enumerable.Empty<string>();
		}
	}
}

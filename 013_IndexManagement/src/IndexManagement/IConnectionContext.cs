using System.Collections.Generic;
using Devart.SytaTor;

namespace IndexManagement
{
	/// <summary>
	/// Provides the connection that the index manager works with.
	/// </summary>
	internal interface IConnectionContext
	{
		IDataConnectionSupport GetDataConnection();

		string DatabaseName { get; }

		/// <summary>
		/// Identifies the connection independently of DatabaseName.
		/// </summary>
		string GetConnectionId();

		IEnumerable<string> GetSchemaNames();
	}
}

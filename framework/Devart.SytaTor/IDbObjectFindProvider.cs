using System;
using System.Collections.Generic;
using System.Threading;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.SytaTor
{
	/// <summary>
	/// A provider's SQL Search: the databases and object types it can search and the search
	/// itself, in the objects' names, their definitions or the data of tables and views.
	/// </summary>
	public interface IDbObjectFindProvider
	{
		/// <summary>
		/// The connection searched.
		/// </summary>
		IDataConnectionSupport ConnectionSupport { get; set; }

		IEnumerable<string> GetAvailableDatabases();

		bool IsSystemDatabase(string name);

		/// <summary>
		/// The full type names a mode can search on the connection's server.
		/// </summary>
		List<string> GetSearchObjectTypes(ObjectSearchMode searchMode);

		/// <summary>
		/// The group a type is shown in ("Programmability", "Security", ...).
		/// </summary>
		string GetTypeGroupName(string name);

		/// <summary>
		/// The text shown for a group.
		/// </summary>
		string GetDisplayGroupNameByType(string groupName);

		/// <summary>
		/// The tables and views ("schema.name") of a database a data search scans; false when it has
		/// none.
		/// </summary>
		bool GetObjectsForDataSearch(string database, IAsyncOperation asyncOperation, out IEnumerable<string> tables, out IEnumerable<string> views);

		/// <summary>
		/// Searches the databases of the parameters; each object found is handed to found, possibly
		/// from several threads at once. Returns when the search has ended or was cancelled.
		/// </summary>
		void Find(DbObjectFindParameters parameters, Action<IFindObjectResult> found, CancellationToken cancellationToken);
	}
}

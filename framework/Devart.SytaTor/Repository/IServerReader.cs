using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Reads one kind of objects from a server for a reader context: the repository runs its
	/// query (GetQuery) in its database, ExecutionCount times, each run between BeforeFetch and
	/// AfterFetch, and calls Read for every row; Read adds the models to the context.
	/// </summary>
	public interface IServerReader
	{
		string Name { get; }

		IServerReaderContext Context { get; set; }

		/// <summary>
		/// The names of the readers that must run first.
		/// </summary>
		IList<string> DependsOn { get; }

		/// <summary>
		/// The database the query runs in; null for the database of the context.
		/// </summary>
		string Database { get; }

		/// <summary>
		/// How many more times the query runs; read after each BeforeFetch.
		/// </summary>
		int ExecutionCount { get; set; }

		/// <param name="database">The database the query runs in.</param>
		string GetQuery(string database);

		void BeforeFetch();

		void Read(IDataReader reader);

		void AfterFetch();
	}
}

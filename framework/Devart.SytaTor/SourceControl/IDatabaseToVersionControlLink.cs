using System;
using System.Collections.Generic;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// A database linked to a folder of a repository.
	/// </summary>
	public interface IDatabaseToVersionControlLink
	{
		Guid Id { get; }

		/// <summary>
		/// The connection of the database's server.
		/// </summary>
		IDataConnectionModel ConnectionModel { get; }

		string Database { get; }

		IRepositoryInfo RepositoryInfo { get; }

		/// <summary>
		/// The linked folder of the repository (relative to its root, or a full path).
		/// </summary>
		string SourceFolderPath { get; }

		DatabaseDevelopmentModelType WorkflowType { get; }

		/// <summary>
		/// The tables whose data is kept under source control ("schema.table").
		/// </summary>
		IList<string> StaticDataTables { get; }
	}
}

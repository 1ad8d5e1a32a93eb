using System;
using System.Collections.Generic;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// A database linked to a folder of a repository, as the link page makes it and the links
	/// file keeps it.
	/// </summary>
	public class DatabaseToVersionControlLink : IDatabaseToVersionControlLink
	{
		private readonly List<string> staticDataTables = new List<string>();

		public DatabaseToVersionControlLink(Guid id, IDataConnectionModel connectionModel, string database, IRepositoryInfo repositoryInfo, string sourceFolderPath, DatabaseDevelopmentModelType workflowType)
		{
			Id = id;
			ConnectionModel = connectionModel;
			Database = database;
			RepositoryInfo = repositoryInfo;
			SourceFolderPath = sourceFolderPath;
			WorkflowType = workflowType;
		}

		public Guid Id { get; private set; }

		public IDataConnectionModel ConnectionModel { get; private set; }

		public string Database { get; private set; }

		public IRepositoryInfo RepositoryInfo { get; private set; }

		public string SourceFolderPath { get; private set; }

		public DatabaseDevelopmentModelType WorkflowType { get; private set; }

		public IList<string> StaticDataTables
		{
			get { return staticDataTables; }
		}
	}
}

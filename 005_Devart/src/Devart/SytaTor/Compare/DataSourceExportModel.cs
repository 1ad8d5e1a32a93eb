namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What an export makes: its source (a database, a snapshot or a scripts folder) and its
	/// destination (a snapshot file or a scripts folder).
	/// </summary>
	public class DataSourceExportModel
	{
		public DataSourceExportModel()
		{
			SourceType = StorageTypes.Database;
			DestinationType = StorageTypes.Snapshot;
		}

		public StorageTypes SourceType { get; set; }

		/// <summary>
		/// The connection of a database source.
		/// </summary>
		public IDataConnectionSupport Connection { get; set; }

		/// <summary>
		/// The database of a database source.
		/// </summary>
		public string Database { get; set; }

		/// <summary>
		/// The snapshot file or the folder of a source that is no database.
		/// </summary>
		public string SourcePath { get; set; }

		public StorageTypes DestinationType { get; set; }

		/// <summary>
		/// The snapshot file or the scripts folder written.
		/// </summary>
		public string DestinationPath { get; set; }
	}
}

using System;

namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a table of SQL Server.
	/// </summary>
	public class SqlTableModel : DbObjectModel, IDataStorageModel
	{
		public SqlTableModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Table, location)
		{
		}

		public DateTime CreateDate { get; set; }

		public DateTime ModifyDate { get; set; }

		/// <summary>
		/// The user that owns the table when it is not the schema's owner.
		/// </summary>
		public IDbObjectReference Owner { get; set; }

		public IDbObjectReference Storage { get; set; }

		public IDbObjectReference PartitionColumn { get; set; }

		public bool IsDefaultFileGroup { get; set; }

		/// <summary>
		/// The filegroup of the text, image and other large values.
		/// </summary>
		public IDbObjectReference TextImageFileGroup { get; set; }

		public bool IsDefaultTextFileGroup { get; set; }

		/// <summary>
		/// The filegroup or partition scheme of the FILESTREAM data.
		/// </summary>
		public IDbObjectReference FileStreamGroup { get; set; }

		public bool IsDefaultFileStreamGroup { get; set; }

		/// <summary>
		/// The FileTable directory name.
		/// </summary>
		public string DirectoryName { get; set; }

		/// <summary>
		/// The FileTable file name collation.
		/// </summary>
		public string FileCollation { get; set; }

		/// <summary>
		/// Whether the FileTable's non-transactional access is enabled.
		/// </summary>
		public bool IsEnabled { get; set; }

		public bool MemoryOptimization { get; set; }

		public bool Durability { get; set; }

		/// <summary>
		/// LOCK_ESCALATION (TABLE, AUTO, DISABLE).
		/// </summary>
		public string LockEscalation { get; set; }

		public bool ChangeTracking { get; set; }

		public bool TrackColumnsUpdated { get; set; }

		/// <summary>
		/// SYSTEM_VERSIONING = ON.
		/// </summary>
		public bool IsSystemVersioning { get; set; }

		/// <summary>
		/// The history table of a system-versioned table.
		/// </summary>
		public IDbObjectReference HistoryTable { get; set; }
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The logic of the export dialog: the kinds of source and destination offered, the checks
	/// of what the user chose (IsValidViewModel) and the export, which reads the source's objects
	/// and writes them as a snapshot (.snap) or a scripts folder (one script per object).
	/// </summary>
	public class DataSourceExportViewModel
	{
		private readonly DataSourceExportModel model;
		private readonly DataSourceExportForm form;
		private bool isDecriptionSupported;

		public DataSourceExportViewModel(DataSourceExportModel model, DataSourceExportForm form, IIocContainer container)
		{
			this.model = model;
			this.form = form;
			Container = container;
			Caption = "Create Snapshot or Scripts Folder";
		}

		protected IIocContainer Container { get; private set; }

		public string Caption { get; set; }

		public virtual StorageTypes SupportedSources
		{
			get { return StorageTypes.Database; }
		}

		public virtual StorageTypes SupportedDestinations
		{
			get { return StorageTypes.Snapshot; }
		}

		/// <summary>
		/// Whether encrypted modules can be decrypted into the export.
		/// </summary>
		public virtual bool IsDecriptionSupported
		{
			get { return isDecriptionSupported; }
			set { isDecriptionSupported = value; }
		}

		public StorageTypes SourceType
		{
			get { return model.SourceType; }
			set { model.SourceType = value; }
		}

		public IDataConnectionSupport Connection
		{
			get { return model.Connection; }
			set { model.Connection = value; }
		}

		public string Database
		{
			get { return model.Database; }
			set { model.Database = value; }
		}

		public string SourcePath
		{
			get { return model.SourcePath; }
			set { model.SourcePath = value; }
		}

		public StorageTypes DestinationType
		{
			get { return model.DestinationType; }
			set { model.DestinationType = value; }
		}

		public string DestinationPath
		{
			get { return model.DestinationPath; }
			set { model.DestinationPath = value; }
		}

		/// <summary>
		/// The text the dialog shows while a step runs.
		/// </summary>
		protected virtual string GetOperationDescription(ProcessType type)
		{
			switch (type)
			{
				case ProcessType.Reading:
					return "Reading the objects";
				case ProcessType.Writing:
					return "Writing " + (DestinationType == StorageTypes.Snapshot ? "the snapshot" : "the scripts");
				default:
					return type.ToString();
			}
		}

		/// <summary>
		/// False, with the reason, while the source or the destination is missing or of a kind
		/// not offered.
		/// </summary>
		protected virtual bool IsValidViewModel(out string message)
		{
			if ((SupportedSources & SourceType) != SourceType || (SupportedDestinations & DestinationType) != DestinationType)
			{
				message = "The source or the destination is of a kind that is not offered.";
				return false;
			}
			if (SourceType == StorageTypes.Database ? Connection == null || string.IsNullOrEmpty(Database) : string.IsNullOrEmpty(SourcePath))
			{
				message = "Choose the source.";
				return false;
			}
			if (string.IsNullOrEmpty(DestinationPath))
			{
				message = "Choose where the export is written.";
				return false;
			}
			message = string.Empty;
			return true;
		}

		/// <summary>
		/// Writes the source's objects to the destination; false, with the reason, when the
		/// choices are not valid.
		/// </summary>
		public bool Export(out string message)
		{
			if (!IsValidViewModel(out message))
			{
				return false;
			}
			form.ShowOperation(GetOperationDescription(ProcessType.Reading));
			IList<SchemaObject> objects = CreateSource().GetObjects();
			form.ShowOperation(GetOperationDescription(ProcessType.Writing));
			if (DestinationType == StorageTypes.Snapshot)
			{
				SqlSnapshotMetadataProvider.Save(DestinationPath, SourceType == StorageTypes.Database ? Database : Path.GetFileNameWithoutExtension(SourcePath), objects);
			}
			else
			{
				foreach (SchemaObject schemaObject in objects)
				{
					string file = Path.Combine(DestinationPath, ScriptsFolderMetadataProvider.GetRelativePath(schemaObject.ObjectType, schemaObject.SchemaName, schemaObject.Name));
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.WriteAllText(file, schemaObject.Ddl + Environment.NewLine + "GO" + Environment.NewLine, Encoding.UTF8);
				}
			}
			message = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} object(s) exported.", objects.Count);
			return true;
		}

		private ISchemaObjectSource CreateSource()
		{
			switch (SourceType)
			{
				case StorageTypes.Database:
					return new SqlDatabaseMetadataProvider(Database, Connection);
				case StorageTypes.Snapshot:
					return new SqlSnapshotMetadataProvider(Container, SourcePath);
				default:
					return new SqlScriptsFolderMetadataProvider(Container) { FolderPath = SourcePath };
			}
		}
	}
}

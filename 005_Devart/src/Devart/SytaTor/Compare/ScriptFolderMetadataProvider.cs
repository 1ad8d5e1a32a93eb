using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using Devart.SytaTor.DbObjects.SqlServer;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A folder of object scripts as a comparison side (a scripts folder or a repository's working
	/// folder): its objects are read by ScriptsFolderMetadataProvider; the server version and the
	/// collation are those the scripts are meant for.
	/// </summary>
	public abstract class ScriptFolderMetadataProvider : IMetadataProvider, ISchemaObjectSource
	{
		protected ScriptFolderMetadataProvider(IIocContainer container)
		{
			Container = container;
			ServerVersion = string.Empty;
			Collation = string.Empty;
			CommentsEncoding = "utf-8";
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// The folder of the scripts.
		/// </summary>
		public virtual string FolderPath { get; set; }

		/// <summary>
		/// The folder of the scripts, as the destination control names it.
		/// </summary>
		public string SchemaName
		{
			get { return FolderPath; }
			set { FolderPath = value; }
		}

		/// <summary>
		/// True when the folder is given.
		/// </summary>
		public bool IsValid
		{
			get { return !string.IsNullOrEmpty(FolderPath); }
		}

		public string ServerVersion { get; set; }

		public string Collation { get; set; }

		public string CommentsEncoding { get; set; }

		public virtual StorageTypes Type
		{
			get { return StorageTypes.ScriptsFolder; }
		}

		public IServerInformation ServerInformation
		{
			get { return null; }
		}

		/// <summary>
		/// The folder.
		/// </summary>
		public string Name
		{
			get { return FolderPath; }
		}

		public void Close()
		{
		}

		public virtual IList<SchemaObject> GetObjects()
		{
			List<SchemaObject> objects = new List<SchemaObject>();
			foreach (SchemaObject schemaObject in new ScriptsFolderMetadataProvider(FolderPath, null, null).GetObjects())
			{
				objects.Add(schemaObject.ObjectType == SchemaObjectTypes.Table && !(schemaObject is SqlTable)
					? SchemaDdl.WithReferences(new SqlTable(schemaObject.SchemaName, schemaObject.Name, schemaObject.Ddl, null))
					: schemaObject);
			}
			return objects;
		}

		/// <summary>
		/// Makes the folder when it is not there yet, so that a synchronization can write to it.
		/// </summary>
		public virtual void Save()
		{
			if (!string.IsNullOrEmpty(FolderPath) && !Directory.Exists(FolderPath))
			{
				Directory.CreateDirectory(FolderPath);
			}
		}
	}
}

/*
 * Reads a folder of .sql files as one side of a comparison, and maps objects to file paths for
 * writing such a folder. Each file's subfolder decides the object kind through the Subfolders
 * table, its file name gives the schema and name, and its text, without a trailing GO, becomes the
 * SchemaObject's DDL. Objects reads the folder once and keeps the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A folder of scripts as a side of a comparison: one script per object, in a subfolder per
	/// kind, named schema.name.sql (name.sql for an object of no schema), e.g.
	/// Tables\dbo.Customers.sql, Security\Users\clerk.sql.
	/// </summary>
	public class ScriptsFolderMetadataProvider : IDbObjectsMetadataProvider, ISchemaObjectSource
	{
		private List<IDbObject> objects;

		public ScriptsFolderMetadataProvider(string folderPath, IServerInformation serverInformation, string database)
		{
			FolderPath = folderPath;
			ServerInformation = serverInformation;
			Database = database;
		}

		public string FolderPath { get; private set; }

		/// <summary>
		/// The database the scripts are of.
		/// </summary>
		public string Database { get; private set; }

		public StorageTypes Type
		{
			get { return StorageTypes.ScriptsFolder; }
		}

		public IServerInformation ServerInformation { get; private set; }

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

		/// <summary>
		/// The objects of the scripts, read the first time.
		/// </summary>
		public IList<IDbObject> Objects
		{
			get
			{
				if (objects == null)
				{
					objects = GetObjects().Cast<IDbObject>().ToList();
				}
				return objects;
			}
		}

		public IList<SchemaObject> GetObjects()
		{
			List<SchemaObject> list = new List<SchemaObject>();
			// A missing or empty folder path yields an empty list rather than an error.
			if (string.IsNullOrEmpty(FolderPath) || !Directory.Exists(FolderPath))
			{
				return list;
			}
			// Files are taken from every depth and ordered ordinally by full path, so the result
			// order does not depend on the file system.
			foreach (string file in Directory.GetFiles(FolderPath, "*.sql", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
			{
				// This is the path relative to the folder. A file at the folder's root has an
				// empty directory and is skipped, as is any file in an unknown subfolder.
				string relative = file.Substring(FolderPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
				string objectType = GetObjectType(Path.GetDirectoryName(relative));
				if (objectType == null)
				{
					continue;
				}
				string name = Path.GetFileNameWithoutExtension(file);
				string schema = null;
				// Only kinds that have schemas are split, and only at the first dot:
				// 'dbo.Orders.Archive' gives schema dbo and name Orders.Archive. A name that
				// starts with a dot, or has no dot, gets no schema.
				if (DbObjectScripter.IsSchemaKind(objectType))
				{
					int dot = name.IndexOf('.');
					if (dot > 0)
					{
						schema = name.Substring(0, dot);
						name = name.Substring(dot + 1);
					}
				}
				// Files are read as UTF-8. Only tables pass through SchemaDdl.WithReferences,
				// while the whole list passes through SchemaDdl.WithNamedObjects.
				SchemaObject schemaObject = new SchemaObject(objectType, schema, name, StripGo(File.ReadAllText(file, Encoding.UTF8)), null);
				list.Add(objectType == SchemaObjectTypes.Table ? SchemaDdl.WithReferences(schemaObject) : schemaObject);
			}
			return SchemaDdl.WithNamedObjects(list);
		}

		/// <summary>
		/// The script without the GO that ends it.
		/// </summary>
		private static string StripGo(string text)
		{
			string script = text.Trim();
			// Only the last line is tested, so a single trailing GO is removed: 'CREATE VIEW v AS
			// SELECT 1\r\nGO' becomes 'CREATE VIEW v AS SELECT 1'. A one-line script has no
			// newline and is left as it is.
			int last = script.LastIndexOf('\n');
			if (last >= 0 && string.Equals(script.Substring(last + 1).Trim(), "GO", StringComparison.OrdinalIgnoreCase))
			{
				script = script.Substring(0, last).Trim();
			}
			return script;
		}

		/// <summary>
		/// The path of the object's script relative to the folder.
		/// </summary>
		public static string GetRelativePath(string objectType, string schemaName, string name)
		{
			string fileName = (string.IsNullOrEmpty(schemaName) ? name : schemaName + "." + name) + ".sql";
			// Characters that the platform forbids in file names become underscores, so the set of
			// replaced characters depends on the operating system.
			foreach (char invalid in Path.GetInvalidFileNameChars())
			{
				fileName = fileName.Replace(invalid, '_');
			}
			return Path.Combine(GetSubfolder(objectType), fileName);
		}

		private static readonly string[][] Subfolders =
		{
			new[] { "Table", "Tables" },
			new[] { "View", "Views" },
			new[] { "Procedure", "Programmability/Procedures" },
			new[] { "Function", "Programmability/Functions" },
			new[] { "Trigger", "Programmability/Triggers" },
			new[] { "Schema", "Security/Schemas" },
			new[] { "User", "Security/Users" },
			new[] { "DatabaseRole", "Security/Roles" },
			new[] { "ApplicationRole", "Security/ApplicationRoles" }
		};

		private static string GetSubfolder(string objectType)
		{
			foreach (string[] pair in Subfolders)
			{
				if (pair[0] == objectType)
				{
					return pair[1].Replace('/', Path.DirectorySeparatorChar);
				}
			}
			// A kind that is not in the table goes to Other followed by the kind as a subfolder.
			return Path.Combine("Other", objectType);
		}

		private static string GetObjectType(string subfolder)
		{
			// Both separators are normalized to '/' so that the table and the Other prefix compare
			// the same way on either platform; the match ignores case.
			string normalized = (subfolder ?? string.Empty).Replace(Path.DirectorySeparatorChar, '/').Replace('\\', '/');
			foreach (string[] pair in Subfolders)
			{
				if (string.Equals(pair[1], normalized, StringComparison.OrdinalIgnoreCase))
				{
					return pair[0];
				}
			}
			// 'Other/' is 6 characters long, and a path with no further '/' after it names the
			// kind: 'Other/Sequence' gives Sequence, while 'Other/A/B' gives null.
			if (normalized.StartsWith("Other/", StringComparison.OrdinalIgnoreCase) && normalized.IndexOf('/', 6) < 0)
			{
				return normalized.Substring(6);
			}
			return null;
		}
	}
}

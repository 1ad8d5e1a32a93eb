/*
 * Reads and writes schema snapshots as XML. Save writes a Snapshot root with a Database attribute
 * and one Object element per object, carrying its type, schema and name as attributes and its DDL
 * as text. GetObjects reads that shape back, turning Table entries into SqlTable objects passed
 * through SchemaDdl.WithReferences and other entries into plain SchemaObject instances. The
 * provider has no server and nothing to close, and its Name is the file path.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Devart.Shell;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Snapshot;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A schema snapshot (.snap) as a comparison side: an XML file whose Snapshot element holds
	/// an Object element for each object (attributes Type, Schema, Name; its DDL as the text).
	/// </summary>
	public class SqlSnapshotMetadataProvider : IMetadataProvider, ISchemaObjectSource
	{
		public SqlSnapshotMetadataProvider(IIocContainer container, string snapshotPath)
		{
			Container = container;
			SnapshotPath = snapshotPath;
		}

		protected IIocContainer Container { get; private set; }

		public string SnapshotPath { get; private set; }

		public StorageTypes Type
		{
			get { return StorageTypes.Snapshot; }
		}

		public IServerInformation ServerInformation
		{
			// A snapshot has no live server, so this is always null.
			get { return null; }
		}

		/// <summary>
		/// The snapshot file.
		/// </summary>
		public string Name
		{
			get { return SnapshotPath; }
		}

		public void Close()
		{
		}

		/// <summary>
		/// Writes objects as a snapshot of the database.
		/// </summary>
		public static void Save(string snapshotPath, string database, IEnumerable<SchemaObject> objects)
		{
			using (XmlWriter writer = XmlWriter.Create(snapshotPath, new XmlWriterSettings { Indent = true }))
			{
				writer.WriteStartElement("Snapshot");
				// A null database or schema is written as an empty attribute, so reading it back
				// gives an empty string rather than null.
				writer.WriteAttributeString("Database", database ?? string.Empty);
				foreach (SchemaObject schemaObject in objects)
				{
					writer.WriteStartElement("Object");
					writer.WriteAttributeString("Type", schemaObject.ObjectType);
					writer.WriteAttributeString("Schema", schemaObject.SchemaName ?? string.Empty);
					writer.WriteAttributeString("Name", schemaObject.Name);
					writer.WriteString(schemaObject.Ddl);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <exception cref="InvalidSnapshotException">The file is no snapshot.</exception>
		public IList<SchemaObject> GetObjects()
		{
			XmlDocument document = new XmlDocument();
			try
			{
				document.Load(SnapshotPath);
			}
			catch (XmlException ex)
			{
				// Malformed XML is rethrown as InvalidSnapshotException with the parse error as
				// the inner exception. I/O errors such as a missing file are not caught here and
				// pass through as they are.
				throw new InvalidSnapshotException("The file '" + SnapshotPath + "' is not a schema snapshot.", ex);
			}
			// Well-formed XML with any other root element is refused with the same message.
			if (document.DocumentElement == null || document.DocumentElement.Name != "Snapshot")
			{
				throw new InvalidSnapshotException("The file '" + SnapshotPath + "' is not a schema snapshot.", null);
			}
			List<SchemaObject> objects = new List<SchemaObject>();
			// Only direct Object children of the root are read, and any other content is ignored.
			foreach (XmlElement element in document.DocumentElement.SelectNodes("Object"))
			{
				string objectType = element.GetAttribute("Type");
				// Tables are rebuilt as SqlTable and passed through SchemaDdl.WithReferences;
				// every other object keeps the type string exactly as read.
				objects.Add(objectType == SchemaObjectTypes.Table
					? SchemaDdl.WithReferences(new SqlTable(element.GetAttribute("Schema"), element.GetAttribute("Name"), element.InnerText, null))
					: new SchemaObject(objectType, element.GetAttribute("Schema"), element.GetAttribute("Name"), element.InnerText, null));
			}
			// The whole list goes through SchemaDdl.WithNamedObjects before it is returned.
			return SchemaDdl.WithNamedObjects(objects);
		}
	}
}

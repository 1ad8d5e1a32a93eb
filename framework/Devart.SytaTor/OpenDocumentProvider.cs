using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Common.Document;

namespace Devart.SytaTor
{
	/// <summary>
	/// Opens SQL documents of the shell on a connection: the provider's SQL document factory makes
	/// the document, which gets a connection of its own made from the connection model (not added
	/// to the connection list), and the shell shows it in a window.
	/// </summary>
	public class OpenDocumentProvider : IOpenDocumentProvider
	{
		private readonly IDatabaseProvider databaseProvider;

		public OpenDocumentProvider(IDatabaseProvider databaseProvider)
		{
			this.databaseProvider = databaseProvider;
		}

		public Task<IDocument> OpenSqlDocumentAsync(string text, IDataConnectionModel connection, string database)
		{
			return Task.FromResult(Open(DocumentUtils.GenerateMoniker("SQLQuery", ".sql"), text, connection, database));
		}

		public Task<IDocument> OpenDocumentFromFileAsync(string fileName, IDataConnectionModel connection, string database)
		{
			return Task.FromResult(Open(fileName, File.ReadAllText(fileName), connection, database));
		}

		/// <summary>
		/// Opens the object's script: a model-built object's own (its definition read with it or on
		/// its connection), else its DDL as the database reader reads it on the object's connection;
		/// a module's CREATE becomes ALTER.
		/// </summary>
		public Task<IDocument> OpenSqlDocumentAsync(DbObjects.IDbObject dbObject, IDataConnectionModel connection, string database)
		{
			return OpenSqlDocumentAsync(GetScript(dbObject, database), connection, database);
		}

		private static string GetScript(DbObjects.IDbObject dbObject, string database)
		{
			DbObjects.SqlServer.SqlSchemaObject modelObject = dbObject as DbObjects.SqlServer.SqlSchemaObject;
			string script = modelObject != null ? modelObject.GetCreateScript() : null;
			if (string.IsNullOrEmpty(script) && dbObject.ConnectionSupport != null)
			{
				Compare.SchemaObject found = new Compare.SqlDatabaseMetadataProvider(database, dbObject.ConnectionSupport).GetObjects().FirstOrDefault(o => IsSameObject(o, dbObject));
				script = found != null ? found.Ddl : null;
			}
			return dbObject.ObjectType == Compare.SchemaObjectTypes.Table ? script : Compare.SchemaDdl.CreateToAlter(script);
		}

		/// <summary>
		/// The same schema and name, and the same kind (the reader's Function stands for every kind
		/// of function).
		/// </summary>
		private static bool IsSameObject(Compare.SchemaObject schemaObject, DbObjects.IDbObject dbObject)
		{
			return string.Equals(schemaObject.SchemaName, dbObject.SchemaName, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(schemaObject.Name, dbObject.Name, StringComparison.OrdinalIgnoreCase)
				&& (schemaObject.ObjectType == dbObject.ObjectType || schemaObject.ObjectType == Compare.SchemaObjectTypes.Function && dbObject.ObjectType.EndsWith(Compare.SchemaObjectTypes.Function, StringComparison.Ordinal));
		}

		private IDocument Open(string moniker, string text, IDataConnectionModel connection, string database)
		{
			var documentData = new DocumentData { View = "Code", Encoding = Encoding.UTF8 };
			var document = (ISqlDocument)ServiceManager.Documents.CreateDocument(moniker, documentData, databaseProvider.SqlDocumentFactoryId);
			if (connection != null)
			{
				document.Connection = DataConnectionUtils.CreateDocumentConnection(connection, moniker, ConnectionCreationOptions.DocumentConnection);
			}
			document.Database = database;
			ServiceManager.Windows.CreateDocumentWindow(document);
			document.Sql = text ?? string.Empty;
			return document;
		}
	}
}

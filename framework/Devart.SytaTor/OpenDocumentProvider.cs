using System;
using System.IO;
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
		/// Scripting an object is the work of the module that shows it; this provider opens text.
		/// </summary>
		public Task<IDocument> OpenSqlDocumentAsync(DbObjects.IDbObject dbObject, IDataConnectionModel connection, string database)
		{
			throw new NotSupportedException();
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

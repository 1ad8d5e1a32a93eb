using System;
using System.IO;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Makes the SQL documents (*.sql). A document of a file (File > Open) holds the file's text and
	/// runs on the connection and in the database selected in the Database Explorer.
	/// </summary>
	[DocumentFactoryExtension(Extension = "sql")]
	[DocumentFactory("9C2D4E61-0B7A-4F3E-8D15-2A6B9E0C7F48")]
	public class SqlDocumentFactory : IDocumentFactory
	{
		public Type GetDocumentType(string moniker)
		{
			return moniker != null && moniker.EndsWith(".sql", StringComparison.OrdinalIgnoreCase) ? typeof(SqlDocument) : null;
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			SqlDocument document = new SqlDocument(moniker, documentData);
			if (Path.IsPathRooted(moniker) && File.Exists(moniker))
			{
				document.Sql = File.ReadAllText(moniker);
				IDataConnection current = DataConnectionUtils.GetCurrentConnection();
				if (current != null)
				{
					document.Connection = DataConnectionUtils.CreateDocumentConnection(new DataConnectionModel(current.Provider, current.ConnectionSupport.ConnectionString), moniker, ConnectionCreationOptions.DocumentConnection);
					document.Database = DataConnectionUtils.GetCurrentDatabase();
				}
			}
			return document;
		}
	}
}

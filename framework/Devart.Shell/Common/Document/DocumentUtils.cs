using System.Globalization;
using System.Text;

namespace Devart.Shell.Common.Document
{
	/// <summary>
	/// Helpers for new documents.
	/// </summary>
	public static class DocumentUtils
	{
		/// <summary>
		/// A moniker for a new document: the name with the extension when no open document uses
		/// it, else the name with the first free number from 2 ("Profiler.ssp", "Profiler2.ssp", ...).
		/// </summary>
		public static string GenerateNextMoniker(string name, string extension)
		{
			IDocumentsService documents = ServiceManager.Documents;
			string moniker = name + extension;
			for (int number = 2; documents != null && documents.FindDocument(moniker) != null; number++)
			{
				moniker = name + number.ToString(CultureInfo.InvariantCulture) + extension;
			}
			return moniker;
		}

		/// <summary>
		/// A moniker for a new document: the name, the first number no open document uses with
		/// it, then the extension ("CreateUsers1.sql", "CreateUsers2.sql", ...).
		/// </summary>
		public static string GenerateMoniker(string name, string extension)
		{
			IDocumentsService documents = ServiceManager.Documents;
			for (int number = 1; ; number++)
			{
				string moniker = name + number.ToString(CultureInfo.InvariantCulture) + extension;
				if (documents == null || documents.FindDocument(moniker) == null)
				{
					return moniker;
				}
			}
		}

		/// <summary>
		/// Opens the text in a new SQL document ("SQLQuery1.sql", ...) made by the factory of
		/// ".sql" documents, shown in a window. The connection is the caller's: the new document
		/// is not connected (the user picks its connection).
		/// </summary>
		public static IDocument OpenNewSqlDocument(string text, object connection)
		{
			IDocument document = ServiceManager.Documents.CreateDocument(GenerateMoniker("SQLQuery", ".sql"), new DocumentData { View = "Code", Encoding = Encoding.UTF8 });
			ServiceManager.Windows.CreateDocumentWindow(document);
			ITextDocument textDocument = document as ITextDocument;
			if (textDocument != null)
			{
				textDocument.Text = text ?? string.Empty;
			}
			return document;
		}
	}
}

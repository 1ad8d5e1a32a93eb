using System;

namespace Devart.Shell
{
	/// <summary>
	/// Makes the documents of one kind; a module exports it with [DocumentFactory(id)], and
	/// ServiceManager.Documents.CreateDocument(moniker, data, id) asks it.
	/// </summary>
	public interface IDocumentFactory
	{
		/// <summary>
		/// The type of the document the factory makes for the moniker.
		/// </summary>
		Type GetDocumentType(string moniker);

		IDocument CreateDocument(string moniker, IDocumentData documentData);
	}
}

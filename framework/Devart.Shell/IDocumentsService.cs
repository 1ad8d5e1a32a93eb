using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	/// <summary>
	/// The open documents of the GUI host (ServiceManager.Documents); a document is known by its
	/// moniker and made by the exported [DocumentFactory] of its kind.
	/// </summary>
	public interface IDocumentsService : IEnumerable<IDocument>
	{
		/// <summary>
		/// Makes the document through the first factory that has a document type for the moniker.
		/// </summary>
		IDocument CreateDocument(string moniker, IDocumentData documentData);

		/// <summary>
		/// Makes the document through the factory of the id.
		/// </summary>
		IDocument CreateDocument(string moniker, IDocumentData documentData, Guid factoryId);

		/// <summary>
		/// The open document of the moniker (compared without regard to case), or null.
		/// </summary>
		IDocument FindDocument(string moniker);

		/// <summary>
		/// Closes the document's window and forgets the document.
		/// </summary>
		void CloseDocument(IDocument document, SaveOptions saveOptions);

		/// <summary>
		/// The exported [DocumentFactory] of the id, or null.
		/// </summary>
		IDocumentFactory GetFactory(Guid factoryId);
	}
}

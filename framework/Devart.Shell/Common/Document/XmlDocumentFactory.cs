/*
 * Maps any moniker ending in ".xml", in any letter case, to TextDocument, and makes a TextDocument
 * from the moniker and data; a null moniker maps to null.
 */
using System;

namespace Devart.Shell.Common.Document
{
	/// <summary>
	/// Makes the XML documents (*.xml): text documents.
	/// </summary>
	[DocumentFactory("3E1F5B0C-7A61-4C2F-9B0E-54D1A2C8E9F7")]
	public class XmlDocumentFactory : IDocumentFactory
	{
		public Type GetDocumentType(string moniker)
		{
			return moniker != null && moniker.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? typeof(TextDocument) : null;
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			return new TextDocument(moniker, documentData);
		}
	}
}

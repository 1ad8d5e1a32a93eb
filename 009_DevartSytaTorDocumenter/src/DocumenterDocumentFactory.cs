using System;
using System.IO;
using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Makes the documenter document of a .ddoc project that File > Open opens; the document reads
	/// the project when the shell loads it.
	/// </summary>
	[DocumentFactoryExtension(Extension = "ddoc")]
	[DocumentFactory("E22C372C-4890-4A22-AF0E-33EB73978F13", Feature = "Documenter")]
	[Guid("E22C372C-4890-4A22-AF0E-33EB73978F13")]
	internal sealed class DocumenterDocumentFactory : IDocumentFactory
	{
		public Type GetDocumentType(string moniker)
		{
			return MiscUtils.IsFileDocument(moniker) && string.Equals(Path.GetExtension(moniker), ".ddoc", StringComparison.OrdinalIgnoreCase) ? typeof(DocumenterDocument) : null;
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			return new DocumenterDocument(Path.GetFileName(moniker), ServiceManager.GetContainer(Constants.SqlProviderId)) { Moniker = moniker };
		}
	}
}

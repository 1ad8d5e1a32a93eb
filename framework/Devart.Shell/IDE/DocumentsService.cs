using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The open documents of the GUI host. The factories are the exported [DocumentFactory]
	/// classes, each created on first use; a document made is open until CloseDocument, which also
	/// takes its window away (this host keeps no files of its own, so nothing is saved).
	/// </summary>
	internal sealed class DocumentsService : IDocumentsService
	{
		private readonly Func<IEnumerable<Type>> exports;
		private readonly WindowsService windows;
		private readonly Dictionary<Guid, IDocumentFactory> factories = new Dictionary<Guid, IDocumentFactory>();
		private readonly List<IDocument> documents = new List<IDocument>();

		public DocumentsService(Func<IEnumerable<Type>> exports, WindowsService windows)
		{
			this.exports = exports;
			this.windows = windows;
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			IDocumentFactory factory = FactoryTypes().Select(p => GetFactory(p.Key)).FirstOrDefault(f => f != null && f.GetDocumentType(moniker) != null);
			if (factory == null)
			{
				throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, ShellSR.NoDocumentFactory, moniker));
			}
			return Add(factory.CreateDocument(moniker, documentData));
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData, Guid factoryId)
		{
			IDocumentFactory factory = GetFactory(factoryId);
			if (factory == null)
			{
				throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, ShellSR.NoDocumentFactory, moniker));
			}
			return Add(factory.CreateDocument(moniker, documentData));
		}

		public IDocument FindDocument(string moniker)
		{
			return documents.FirstOrDefault(d => string.Equals(d.Moniker, moniker, StringComparison.OrdinalIgnoreCase));
		}

		public void CloseDocument(IDocument document, SaveOptions saveOptions)
		{
			if (document == null)
			{
				return;
			}
			// A document with views is told it closes (it lets go of what it holds on a server) and
			// is disposed with its views' controls once its window is gone.
			Common.Document.Document viewDocument = document as Common.Document.Document;
			if (viewDocument != null)
			{
				viewDocument.OnClosing();
			}
			windows.CloseDocumentWindow(document);
			documents.Remove(document);
			if (viewDocument != null)
			{
				viewDocument.Dispose();
			}
		}

		public IDocumentFactory GetFactory(Guid factoryId)
		{
			IDocumentFactory factory;
			if (!factories.TryGetValue(factoryId, out factory))
			{
				Type type = FactoryTypes().Where(p => p.Key == factoryId).Select(p => p.Value).FirstOrDefault();
				if (type == null)
				{
					return null;
				}
				factory = (IDocumentFactory)Activator.CreateInstance(type, true);
				factories.Add(factoryId, factory);
			}
			return factory;
		}

		public IEnumerator<IDocument> GetEnumerator()
		{
			return documents.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Takes a document that was made without CreateDocument and is now shown in a window.
		/// </summary>
		internal void AddOpened(IDocument document)
		{
			Add(document);
		}

		private IDocument Add(IDocument document)
		{
			if (document != null && !documents.Contains(document))
			{
				documents.Add(document);
			}
			return document;
		}

		private IEnumerable<KeyValuePair<Guid, Type>> FactoryTypes()
		{
			foreach (Type type in exports())
			{
				DocumentFactoryAttribute attribute = (DocumentFactoryAttribute)Attribute.GetCustomAttribute(type, typeof(DocumentFactoryAttribute), false);
				if (attribute != null && typeof(IDocumentFactory).IsAssignableFrom(type))
				{
					yield return new KeyValuePair<Guid, Type>(attribute.Id, type);
				}
			}
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The open documents of the GUI host. The factories are the exported [DocumentFactory]
	/// classes, each created on first use; a document made is open until CloseDocument, which also
	/// takes its window away (nothing is saved on close; File > Save writes a document).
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
			// A document with views is told it closes (it lets go of what it holds on a server); a
			// document is disposed (with its views' controls) once its window is gone.
			Common.Document.Document viewDocument = document as Common.Document.Document;
			if (viewDocument != null)
			{
				viewDocument.OnClosing();
			}
			windows.CloseDocumentWindow(document);
			documents.Remove(document);
			IDisposable disposable = document as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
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
		/// The filter of File > Open: the extensions of the exported factories
		/// ([DocumentFactoryExtension]) in one entry, then the factories' [DocumentFactoryFilter]
		/// texts offered for Open, then all files.
		/// </summary>
		internal string OpenFilter
		{
			get
			{
				string extensions = string.Join(";", FactoryExtensions().Select(e => "*." + e.Value.Extension).Distinct(StringComparer.OrdinalIgnoreCase));
				List<string> filters = new List<string> { ShellSR.DocumentsFilter + " (" + extensions + ")|" + extensions };
				foreach (DocumentFactoryFilterAttribute filter in FactoryTypes()
					.SelectMany(p => Attribute.GetCustomAttributes(p.Value, typeof(DocumentFactoryFilterAttribute), false).Cast<DocumentFactoryFilterAttribute>())
					.Where(f => (f.Usage & FilterUsages.Open) != 0 && f.Resource != null).OrderBy(f => f.Order))
				{
					System.Reflection.PropertyInfo property = filter.Resource.GetProperty(filter.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
					string text = property != null ? property.GetValue(null, null) as string : null;
					if (!string.IsNullOrEmpty(text) && !filters.Contains(text))
					{
						filters.Add(text);
					}
				}
				filters.Add(ShellSR.AllFilesFilter);
				return string.Join("|", filters);
			}
		}

		/// <summary>
		/// File > Open: the factory whose [DocumentFactoryExtension] names the file's extension (the
		/// first by Order) makes the document, which reads the file (Document.Load) and shows in
		/// its window; a file already open is brought to the front.
		/// </summary>
		internal IDocument OpenFile(string fileName)
		{
			IDocument document = FindDocument(fileName);
			if (document == null)
			{
				string extension = System.IO.Path.GetExtension(fileName).TrimStart('.');
				Guid factoryId = FactoryExtensions().Where(e => string.Equals(e.Value.Extension, extension, StringComparison.OrdinalIgnoreCase))
					.OrderBy(e => e.Value.Order).Select(e => e.Key).FirstOrDefault();
				document = CreateDocument(fileName, new Common.Document.DocumentData(), factoryId);
				try
				{
					Common.Document.Document fileDocument = document as Common.Document.Document;
					if (fileDocument != null)
					{
						fileDocument.Load(fileName);
					}
				}
				catch
				{
					CloseDocument(document, SaveOptions.NoSave);
					throw;
				}
			}
			windows.CreateDocumentWindow(document);
			return document;
		}

		private IEnumerable<KeyValuePair<Guid, DocumentFactoryExtensionAttribute>> FactoryExtensions()
		{
			return FactoryTypes().SelectMany(p => Attribute.GetCustomAttributes(p.Value, typeof(DocumentFactoryExtensionAttribute), false)
				.Cast<DocumentFactoryExtensionAttribute>().Select(a => new KeyValuePair<Guid, DocumentFactoryExtensionAttribute>(p.Key, a)));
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

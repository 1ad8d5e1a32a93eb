using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Devart.Shell.Common.Document
{
	/// <summary>
	/// The base of the shell's documents: a moniker (its key among the open documents), a name,
	/// an image and the views registered by the document; the host shows the control of the view
	/// named by InitialView (or by the document data's View).
	/// </summary>
	public abstract class Document : IDocument, IDocumentViewProvider, INotifyPropertyChanged, IDisposable
	{
		private readonly List<IDocumentView> views = new List<IDocumentView>();
		private bool disposed;
		private bool modified;
		private string moniker;

		protected Document(IDocumentData documentData)
		{
			DocumentData = documentData;
			InitialView = documentData != null ? documentData.View : null;
			IsNew = true;
		}

		public IDocumentData DocumentData { get; }

		/// <summary>
		/// The document's key and title; a new one is told (PropertyChanged), so its tab follows it.
		/// </summary>
		public string Moniker
		{
			get { return moniker; }
			set
			{
				moniker = value;
				OnPropertyChanged("Moniker");
			}
		}

		/// <summary>
		/// The window the host shows the document in; null until it makes one.
		/// </summary>
		public IWindow Window { get; set; }

		public string Name { get; set; }

		public int ImageId { get; set; }

		public bool IsNew { get; set; }

		/// <summary>
		/// The name of the view shown when the document opens.
		/// </summary>
		public string InitialView { get; set; }

		public virtual bool Modified
		{
			get { return modified; }
		}

		public virtual bool CanUndo
		{
			get { return false; }
		}

		public virtual bool CanRedo
		{
			get { return false; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Marks the document as changed (or saved).
		/// </summary>
		public virtual void SetModified(bool value)
		{
			if (modified != value)
			{
				modified = value;
				OnPropertyChanged("Modified");
			}
		}

		/// <summary>
		/// Reads the document from a file; documents that are not kept in files don't support it.
		/// </summary>
		public virtual void Load(string fileName)
		{
			throw new NotSupportedException();
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public IReadOnlyList<IDocumentView> Views
		{
			get { return views; }
		}

		/// <summary>
		/// The view named InitialView, else the first visible one.
		/// </summary>
		public IDocumentView GetInitialView()
		{
			return views.FirstOrDefault(v => v.Name == InitialView) ?? views.FirstOrDefault(v => v.Visible) ?? views.FirstOrDefault();
		}

		protected void RegisterView(IDocumentView view)
		{
			views.Add(view);
		}

		/// <summary>
		/// Makes the control of a view; a document that gives its views their controls when it
		/// registers them has it returned from there.
		/// </summary>
		public virtual IDocumentViewControl CreateViewControl(IDocumentView view)
		{
			return view != null ? view.Control as IDocumentViewControl : null;
		}

		/// <summary>
		/// Called before the document closes.
		/// </summary>
		public virtual void OnClosing()
		{
		}

		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			disposed = true;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the controls of the views.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (IDocumentView view in views)
				{
					if (view.Control != null)
					{
						view.Control.Dispose();
					}
				}
			}
		}
	
		/// <summary>
		/// The connection category the document's tab is marked with; Guid.Empty for none.
		/// </summary>
		public Guid CategoryId { get; set; }
}
}

using System;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.Documenter.GenerationManager;
using Devart.SytaTor.Documenter.ViewModel;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter document: the loaded model tree of its connections, its options and the
	/// loader that describes the databases before generation. Saving is blocked while a
	/// generation runs.
	/// </summary>
	internal class DocumentControl : UserControl
	{
		private readonly IIocContainer container;
		private readonly DocumenterOptionsViewModel properties;
		private readonly DocModelLoader describer;
		private int savingBlocks;

		public DocumentControl(IIocContainer container, DocumenterOptionsViewModel properties)
		{
			this.container = container;
			this.properties = properties;
			describer = new DocModelLoader(container, new TextCache(ServiceManager.Shell == null ? null : ServiceManager.Shell.ProductInfo));
		}

		/// <summary>
		/// The container of the document's provider.
		/// </summary>
		public IIocContainer Container
		{
			get { return container; }
		}

		/// <summary>
		/// The root of the loaded model tree.
		/// </summary>
		public DocModel Model { get; set; }

		public DocumenterOptionsViewModel Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// Loads the objects of the databases to document.
		/// </summary>
		public DocModelLoader Describer
		{
			get { return describer; }
		}

		public bool IsSavingBlocked
		{
			get { return savingBlocks > 0; }
		}

		/// <summary>
		/// Blocks saving until the returned object is disposed.
		/// </summary>
		public IDisposable BlockDocumentSaving()
		{
			Interlocked.Increment(ref savingBlocks);
			return new SavingBlock(this);
		}

		private sealed class SavingBlock : IDisposable
		{
			private DocumentControl owner;

			public SavingBlock(DocumentControl owner)
			{
				this.owner = owner;
			}

			public void Dispose()
			{
				if (owner != null)
				{
					Interlocked.Decrement(ref owner.savingBlocks);
					owner = null;
				}
			}
		}
	}
}

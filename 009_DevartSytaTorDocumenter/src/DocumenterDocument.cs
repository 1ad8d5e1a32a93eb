using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.SytaTor.Documenter.ViewModel;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter document: one view, the DocumentControl over the document's options.
	/// </summary>
	internal class DocumenterDocument : Document
	{
		private readonly DocumentControl control;

		public DocumenterDocument(string name, IIocContainer container)
			: base(new DocumentData())
		{
			Name = Moniker = name;
			var view = new DocumentView(this, "Design", string.Empty, string.Empty, string.Empty, -1);
			control = new DocumentControl(container, new DocumenterOptionsViewModel()) { DocumentView = view };
			view.Control = control;
			RegisterView(view);
			InitialView = view.Name;
		}

		public DocumentControl Control
		{
			get { return control; }
		}

		public override IDocumentViewControl CreateViewControl(IDocumentView view)
		{
			return control;
		}
	}
}

using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.SytaTor.Documenter.ViewModel;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter document: one view, the DocumentControl over the document's options. It is
	/// kept in a .ddoc project file, which its view writes (SaveToXml) and reads (OpenProject).
	/// </summary>
	internal class DocumenterDocument : Document, IPersistFileFormat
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

		/// <summary>
		/// Reads the project at once and loads its connections' servers and databases into the
		/// view as they come (a connection that fails to load is traced).
		/// </summary>
		public override void Load(string fileName)
		{
			control.OpenProject(fileName).ContinueWith(task => ServiceManager.TraceException(control, task.Exception), TaskContinuationOptions.OnlyOnFaulted);
			Name = Path.GetFileName(fileName);
			IsNew = false;
		}

		/// <summary>
		/// Writes the document as a .ddoc project.
		/// </summary>
		public void Save(string fileName, int codePage, bool copy)
		{
			using (var writer = new XmlTextWriter(fileName, Encoding.UTF8))
				((IDocumentViewControl)control).SaveToXml(writer, copy);
			if (!copy)
			{
				Moniker = fileName;
				Name = Path.GetFileName(fileName);
				IsNew = false;
				SetModified(false);
			}
		}

		public string[] GetFormatList()
		{
			return new[] { "Documenter Project (*.ddoc)|*.ddoc" };
		}
	}
}

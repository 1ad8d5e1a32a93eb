using System.Windows.Forms;

namespace Devart.Shell.Common.Document
{
	/// <summary>
	/// A named view of a document and the control that shows it.
	/// </summary>
	public class DocumentView : IDocumentView
	{
		public DocumentView(IDocument document, string name)
			: this(document, name, string.Empty, string.Empty, string.Empty, -1)
		{
		}

		public DocumentView(IDocument document, string name, string caption, string toolTip, string command, int imageId)
		{
			Document = document;
			Name = name;
			Caption = caption;
			ToolTip = toolTip;
			Command = command;
			ImageId = imageId;
		}

		public IDocument Document { get; }

		public string Name { get; }

		public string Caption { get; }

		public string ToolTip { get; }

		/// <summary>
		/// The command that switches to the view.
		/// </summary>
		public string Command { get; }

		public int ImageId { get; }

		public Control Control { get; set; }

		public bool Visible { get; set; }
	}
}

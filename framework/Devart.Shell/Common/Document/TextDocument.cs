using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Common.Document
{
	/// <summary>
	/// A document of text, shown as a multi-line text box in its window.
	/// </summary>
	public class TextDocument : TextBox, ITextDocument
	{
		public TextDocument(string moniker, IDocumentData documentData)
		{
			Moniker = moniker;
			DocumentData = documentData;
			Multiline = true;
			ScrollBars = System.Windows.Forms.ScrollBars.Both;
			WordWrap = false;
			AcceptsTab = true;
			Font = new Font(FontFamily.GenericMonospace, 9f);
		}

		public string Moniker { get; protected set; }

		/// <summary>
		/// The window the host shows the document in; null until it makes one.
		/// </summary>
		public IWindow Window { get; set; }

		public IDocumentData DocumentData { get; private set; }
	}
}

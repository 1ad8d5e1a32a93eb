using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// A named view of a document (e.g. "Design") and the control that shows it.
	/// </summary>
	public interface IDocumentView
	{
		string Name { get; }

		IDocument Document { get; }

		Control Control { get; set; }

		bool Visible { get; set; }
	}
}

using System.Text;

namespace Devart.Shell
{
	/// <summary>
	/// What a document is opened with: the view to show first and the text encoding.
	/// </summary>
	public interface IDocumentData
	{
		/// <summary>
		/// The name of the view the document opens in (e.g. "Design").
		/// </summary>
		string View { get; set; }

		Encoding Encoding { get; set; }
	}
}

using System.Text;

namespace Devart.Shell.Common.Document
{
	/// <summary>
	/// The data a document is created with.
	/// </summary>
	public class DocumentData : IDocumentData
	{
		public string View { get; set; }

		public Encoding Encoding { get; set; }
	}
}

using System;
using System.Xml;

namespace Devart.Shell
{
	/// <summary>
	/// The control of a document view: whether it holds changes, and how its content is saved to
	/// and restored from the document's XML.
	/// </summary>
	public interface IDocumentViewControl
	{
		IDocumentView DocumentView { get; }

		/// <summary>
		/// False when the control has nothing to save.
		/// </summary>
		bool HasDataToSerialize { get; }

		bool Modified { get; set; }

		event EventHandler ModifiedChanged;

		void LoadFromXml(XmlReader reader);

		void SaveToXml(XmlWriter writer, bool saveCopy = false);
	}
}

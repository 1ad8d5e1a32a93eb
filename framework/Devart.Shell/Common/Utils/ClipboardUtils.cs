using System.Windows.Forms;

namespace Devart.Shell.Common.Utils
{
	/// <summary>
	/// Puts data on the clipboard.
	/// </summary>
	public static class ClipboardUtils
	{
		/// <summary>
		/// Replaces the clipboard's content with the data in the given format; null or empty text
		/// clears it.
		/// </summary>
		public static void SetDataToClipboard(string data, string format)
		{
			if (string.IsNullOrEmpty(data))
			{
				Clipboard.Clear();
				return;
			}
			DataObject dataObject = new DataObject();
			dataObject.SetData(format, data);
			Clipboard.SetDataObject(dataObject, true);
		}
	}
}

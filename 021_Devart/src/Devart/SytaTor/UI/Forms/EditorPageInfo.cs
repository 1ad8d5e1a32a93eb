using System;
using Devart.Shell.IDE.UI.Forms;

namespace Devart.SytaTor.UI.Forms
{
	/// <summary>
	/// One entry of an editor's page list: its key, caption, image, the type of the page and,
	/// once made, the page.
	/// </summary>
	public class EditorPageInfo
	{
		public EditorPageInfo(string name, string caption, int imageId, Type editorPageType)
		{
			Name = name;
			Caption = caption;
			ImageId = imageId;
			EditorPageType = editorPageType;
		}

		public string Name { get; private set; }

		public string Caption { get; set; }

		public int ImageId { get; set; }

		public Type EditorPageType { get; set; }

		public string HelpKeyword { get; set; }

		/// <summary>
		/// The page, made by the editor when its tab is first shown; null before.
		/// </summary>
		public IEditorPage EditorPage { get; set; }
	}
}

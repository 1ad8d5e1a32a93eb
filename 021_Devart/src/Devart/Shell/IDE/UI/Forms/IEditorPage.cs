using Devart.Shell.Data;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security;

namespace Devart.Shell.IDE.UI.Forms
{
	/// <summary>
	/// A page of an object editor: it shows and edits the editor's local object.
	/// </summary>
	public interface IEditorPage
	{
		/// <summary>
		/// The key of the page in the editor's page list and in the editor control's tabs.
		/// </summary>
		string Id { get; }

		PageState State { get; set; }

		/// <summary>
		/// True after the user changed something on the page.
		/// </summary>
		bool WasChanged { get; set; }

		DbSecurityEditor Editor { get; set; }

		/// <summary>
		/// Shows the object's values; the page edits this object.
		/// </summary>
		void LoadToControls(DbObject localObject);
	}
}

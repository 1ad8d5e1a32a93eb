/*
 * Gives the inherited General page entry the schema General page type and image, and adds no other
 * pages.
 */
using Devart.Shell;
using Devart.SytaTor.UI.Forms;

namespace Devart.SytaTor.Security.SqlServer
{
	/// <summary>
	/// Schema editor: the General page only.
	/// </summary>
	internal class SqlSecurityEditor : SqlDbPrincipalSecurityEditor
	{
		public SqlSecurityEditor(IIocContainer container) : base(container)
		{
			EditorPageInfo item = this.EditorPages["General"];
			item.EditorPageType = typeof(SqlSchemaEditorGeneralPage);
			item.ImageId = 1040;
		}
	}
}

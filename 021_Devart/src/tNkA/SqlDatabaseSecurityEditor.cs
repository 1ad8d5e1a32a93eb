/*
 * Provides the database security editor. It sets the General page and lets callers select a named
 * collection by expanding its path under the database object.
 */
using Devart.Shell.Data;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Forms;
using Devart.Shell;
using Devart.Shell.UI.Forms;
using System.Windows.Forms;
using Devart.Shell.IDE.UI.Forms;

namespace tNkA
{
	internal class SqlDatabaseSecurityEditor : DbSecurityEditor
	{
        public SqlDatabaseSecurityEditor(IIocContainer container) : base(container)
		{
			EditorPageInfo page;

            page = EditorPages["General"];
            page.EditorPageType = typeof(Devart.SytaTor.SecurityManager.SqlServer.SqlDatabaseSecurityEditorGeneralPage);
            page.ImageId = 1400;
            page.HelpKeyword = EditorPageHelpKeywords.DatabaseGeneralPage;
		}

        public void SelectCollection(string collectionName)
        {
            Devart.Shell.INode node = Hierarchy.ExpandPath(GetDbObject().GetPath() + "\u0001" + collectionName, false, false, true);
            if (node == null)
                return;
            ((SqlDatabaseSecurityEditorControl)EditorControl).SelectCollectionNode(node);
		}
	}
}

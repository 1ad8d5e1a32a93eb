using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.IDE.UI.Forms;
using Devart.SytaTor.DbObjects;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The tabs of an object editor: each tab registered under a page key (RegisterTabPage)
	/// shows the editor's page of that key, made and loaded when the tab is first selected. The
	/// General tab is registered under "General".
	/// </summary>
	public class DbSecurityEditorControl : XtraUserControl, IDbSecurityEditor
	{
		private readonly Dictionary<XtraTabPage, string> tabKeys = new Dictionary<XtraTabPage, string>();
		private DbSecurityEditor dbObjectEditor;

		protected readonly ISecurityManager securityManager;
		protected CommandTargetHelper commandHelper;
		protected XtraTabControl tabControl;
		protected XtraTabPage tpGeneral;

		public DbSecurityEditorControl(IIocContainer container, ISecurityManager securityManager)
		{
			IocContainer = container;
			this.securityManager = securityManager;
			tabControl = new XtraTabControl { Name = "tabControl", Dock = DockStyle.Fill };
			tpGeneral = new XtraTabPage { Name = "tpGeneral", Text = GlossaryRes.General };
			tabControl.TabPages.Add(tpGeneral);
			tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;
			Controls.Add(tabControl);
			Dock = DockStyle.Fill;
			RegisterTabPage("General", -1, tpGeneral);
		}

		public IIocContainer IocContainer { get; private set; }

		public DbSecurityEditor DbObjectEditor
		{
			get
			{
				if (dbObjectEditor == null)
				{
					dbObjectEditor = CreateObjectEditor();
				}
				return dbObjectEditor;
			}
		}

		/// <summary>
		/// The tab pages of the control by their page keys.
		/// </summary>
		public IEnumerable<string> TabPageKeys => tabKeys.Values;

		public XtraTabControl TabControl => tabControl;

		protected virtual DbSecurityEditor CreateObjectEditor()
		{
			return new DbSecurityEditor(IocContainer) { SecurityManager = securityManager, EditorControl = this };
		}

		/// <summary>
		/// Shows the editor's page of the key on the tab.
		/// </summary>
		protected void RegisterTabPage(string key, int imageId, XtraTabPage tabPage)
		{
			tabKeys[tabPage] = key;
			if (!tabControl.TabPages.Contains(tabPage))
			{
				tabControl.TabPages.Add(tabPage);
			}
		}

		protected void RemoveTab(XtraTabPage tabPage)
		{
			if (tabControl.TabPages.Contains(tabPage))
			{
				tabControl.TabPages.Remove(tabPage);
			}
		}

		public void EditObject(DbObject dbObject)
		{
			DbObjectEditor.Reload(dbObject, false);
			UpdateTabPages(dbObject);
			ShowPage(tabControl.SelectedTabPage ?? (tabControl.TabPages.Count > 0 ? (XtraTabPage)tabControl.TabPages[0] : null));
		}

		/// <summary>
		/// Shows the tabs the object has.
		/// </summary>
		public virtual void UpdateTabPages(DbObject dbObject)
		{
		}

		/// <summary>
		/// Shows the permissions the edited principal has on the object.
		/// </summary>
		public virtual void ShowPrivileges(IDbObject dbObject)
		{
			ShowPage(tabControl.SelectedTabPage);
		}

		/// <summary>
		/// Selects the tab of the page key and loads its page; false when there is no such tab.
		/// </summary>
		public bool SelectPage(string key)
		{
			foreach (KeyValuePair<XtraTabPage, string> pair in tabKeys)
			{
				if (pair.Value == key && tabControl.TabPages.Contains(pair.Key))
				{
					tabControl.SelectedTabPage = pair.Key;
					ShowPage(pair.Key);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The page shown on the tab of the key, made and loaded if need be.
		/// </summary>
		public IEditorPage GetPage(string key)
		{
			foreach (KeyValuePair<XtraTabPage, string> pair in tabKeys)
			{
				if (pair.Value == key)
				{
					ShowPage(pair.Key);
					return DbObjectEditor.EditorPages[key] != null ? DbObjectEditor.EditorPages[key].EditorPage : null;
				}
			}
			return null;
		}

		private void ShowPage(XtraTabPage tabPage)
		{
			string key;
			if (tabPage == null || !tabKeys.TryGetValue(tabPage, out key))
			{
				return;
			}
			IEditorPage page = DbObjectEditor.GetEditorPage(key);
			if (page == null)
			{
				return;
			}
			Control control = (Control)page;
			if (control.Parent != tabPage)
			{
				control.Dock = DockStyle.Fill;
				tabPage.Controls.Add(control);
			}
			DbObjectEditor.ActiveEditorPage = page;
			DbObjectEditor.LoadToControlsPage(this, page, false);
		}

		private void tabControl_SelectedPageChanged(object sender, EventArgs e)
		{
			ShowPage(tabControl.SelectedTabPage);
		}
	}
}

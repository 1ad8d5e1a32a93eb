using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbEditors;
using Devart.Windows.Forms.XtraBars;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Base of the object permission pages. On the left the objects of the principal's database
	/// (the hierarchy); the permissions available on the selected object are listed
	/// (clbAvailablePrivileges), checked where the principal has one. Checking one gives the
	/// principal a privilege (CreatePrivilege), unchecking takes it away. The grid lists the
	/// principal's object privileges, a row each (GetPrivilegeRow): image, name, owner, object,
	/// grant option, the privilege.
	/// </summary>
	public class DbObjectPrivilegeEditorPage : SecurityEditorPage
	{
		protected int columnImageIndex = 0;
		protected int columnGrantOptionIndex = 4;
		protected int columnPrivilegeObjectIndex = 5;

		protected DataTable dtPrivileges;
		protected CustomGridControl dgPrivileges;
		protected CustomGridView dgPrivilegesView;
		protected LabelControl lbUsers;
		protected ListBox lstObjects;
		protected CheckEdit chkShowAll;
		protected CheckedListBoxControl clbAvailablePrivileges;
		protected PopupMenu contextMenu;
		protected DBarButtonItem miGrantAll;
		private readonly RepositoryItemCheckEdit checkEditGrantOption = new RepositoryItemCheckEdit();
		private IHierarchy hierarchy;
		private bool fillingAvailable;

		/// <summary>
		/// The object privileges of the edited principal.
		/// </summary>
		protected PrivilegeCollection privileges;

		public DbObjectPrivilegeEditorPage()
		{
			dtPrivileges = new DataTable("Privileges");
			dtPrivileges.BeginInit();
			dtPrivileges.Columns.Add(new DataColumn("Image", typeof(int)));
			dtPrivileges.Columns.Add(new DataColumn("Privilege", typeof(string)));
			dtPrivileges.Columns.Add(new DataColumn("Owner", typeof(string)));
			dtPrivileges.Columns.Add(new DataColumn("Object", typeof(string)));
			dtPrivileges.Columns.Add(new DataColumn("GrantOption", typeof(CheckState)) { Caption = DbEditorsSR.WithGrantOption });
			dtPrivileges.Columns.Add(new DataColumn("PrivilegeObject", typeof(object)));
			dtPrivileges.EndInit();

			lbUsers = new LabelControl { Name = "lbUsers", Text = "Objects:", Dock = DockStyle.Top };
			lstObjects = new ListBox { Name = "lstObjects", Dock = DockStyle.Fill, IntegralHeight = false };
			chkShowAll = new CheckEdit { Name = "chkShowAll", Dock = DockStyle.Bottom };
			clbAvailablePrivileges = new CheckedListBoxControl { Name = "clbAvailablePrivileges", Dock = DockStyle.Right, Width = 200 };
			dgPrivileges = new CustomGridControl { Name = "dgPrivileges", Dock = DockStyle.Bottom, Height = 180 };
			dgPrivilegesView = new CustomGridView { Name = "dgPrivilegesView" };
			dgPrivileges.MainView = dgPrivilegesView;
			dgPrivilegesView.OptionsBehavior.Editable = true;
			contextMenu = new PopupMenu { Name = "contextMenu" };
			miGrantAll = new DBarButtonItem { Name = "miGrantAll", Caption = "&Grant All Privileges" };
			miGrantAll.ItemClick += delegate(object sender, ItemClickEventArgs e) { OnMenuItemClicked(clbAvailablePrivileges, e); };
			clbAvailablePrivileges.MouseUp += ClbAvailablePrivileges_MouseUp;

			Panel objectsPanel = new Panel { Dock = DockStyle.Fill };
			objectsPanel.Controls.Add(lstObjects);
			objectsPanel.Controls.Add(lbUsers);
			objectsPanel.Controls.Add(chkShowAll);
			Controls.Add(objectsPanel);
			Controls.Add(clbAvailablePrivileges);
			Controls.Add(dgPrivileges);

			checkEditGrantOption.QueryCheckStateByValue += QueryCheckStateByValue;
			checkEditGrantOption.QueryValueByCheckState += QueryValueByCheckState;
			checkEditGrantOption.CheckedChanged += CheckEditGrantOption_CheckedChanged;
			lstObjects.SelectedIndexChanged += LstObjects_SelectedIndexChanged;
			clbAvailablePrivileges.ItemCheck += ClbAvailablePrivileges_ItemCheck;
		}

		public override string Id => "ObjectPrivileges";

		/// <summary>
		/// The objects that permissions can be granted on.
		/// </summary>
		public IHierarchy Hierarchy => hierarchy;

		protected override void LoadToControlsInternal(DbObject localObject)
		{
			bool refresh = NeedRefreshHierarchy(localObject);
			base.LoadToControlsInternal(localObject);
			IDbPrincipal principal = localObject as IDbPrincipal;
			privileges = principal != null ? principal.ObjectPrivileges : new PrivilegeCollection();
			if (refresh || hierarchy == null)
			{
				hierarchy = CreateHierarchy();
				FillObjects();
			}
			dtPrivileges.Rows.Clear();
			foreach (Privilege privilege in privileges)
			{
				dtPrivileges.Rows.Add(GetPrivilegeRow(privilege));
			}
			dtPrivileges.AcceptChanges();
			dgPrivileges.DataSource = dtPrivileges;
			dgPrivilegesView.PopulateColumns(dtPrivileges);
			InitGrid();
			FillAvailablePrivileges();
			UpdateControls();
		}

		/// <summary>
		/// Whether the object list has to be read again for the object.
		/// </summary>
		protected virtual bool NeedRefreshHierarchy(DbObject dbObject)
		{
			return hierarchy == null || LocalObject == null || LocalObject.ConnectionSupport != dbObject.ConnectionSupport;
		}

		/// <summary>
		/// The objects of the principal's database.
		/// </summary>
		protected virtual IHierarchy CreateHierarchy()
		{
			return new DbObjectListHierarchy(IocContainer, LocalObject.ConnectionSupport);
		}

		/// <summary>
		/// Sets the columns up: the image and privilege object hidden, the grant option editable.
		/// </summary>
		protected virtual void InitGrid()
		{
			for (int i = 0; i < dgPrivilegesView.Columns.Count; i++)
			{
				GridColumn column = dgPrivilegesView.Columns[i];
				column.Caption = dtPrivileges.Columns[i].Caption;
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.AllowFocus = false;
			}
			dgPrivilegesView.Columns[columnImageIndex].Visible = false;
			dgPrivilegesView.Columns[columnPrivilegeObjectIndex].Visible = false;
			GridColumn grantOption = dgPrivilegesView.Columns[columnGrantOptionIndex];
			grantOption.ColumnEdit = checkEditGrantOption;
			grantOption.OptionsColumn.AllowEdit = true;
			grantOption.Width = 82;
		}

		/// <summary>
		/// Enables the commands that apply.
		/// </summary>
		public virtual void UpdateControls()
		{
			miGrantAll.Enabled = clbAvailablePrivileges.ItemCount > 0;
		}

		/// <summary>
		/// The new privilege the principal (grantee) gets on the object.
		/// </summary>
		protected virtual Privilege CreatePrivilege(string privilegeName, string grantee, IDbObject dbObject, bool isGroupPrivilege)
		{
			return new Privilege(privilegeName, dbObject.Name, GetOwner(dbObject)) { ObjectType = dbObject.ObjectType };
		}

		/// <summary>
		/// The owner a privilege on the object names.
		/// </summary>
		protected virtual string GetOwner(IDbObject dbObject)
		{
			return dbObject.Owner;
		}

		/// <summary>
		/// The row of a privilege: image, name, owner, object, grant option, the privilege.
		/// </summary>
		protected virtual object[] GetPrivilegeRow(Privilege privilege)
		{
			return new object[] { 0, privilege.Name, privilege.ObjectOwner, privilege.ObjectName, privilege.AdminOption ? CheckState.Checked : CheckState.Unchecked, privilege };
		}

		/// <summary>
		/// The permissions that can be granted on the object.
		/// </summary>
		protected virtual ICollection<string> GetAvailablePrivileges(IDbObject dbObject, string grantee)
		{
			return new List<string>();
		}

		/// <summary>
		/// Called after the user changed the grant option of the focused row.
		/// </summary>
		protected virtual void GrantOptionChanged()
		{
			DataRow row = dgPrivilegesView.GetDataRow(dgPrivilegesView.FocusedRowHandle);
			Privilege privilege = (Privilege)row[columnPrivilegeObjectIndex];
			privilege.AdminOption = (CheckState)row[columnGrantOptionIndex] == CheckState.Checked;
		}

		/// <summary>
		/// Adds the page's commands to the context menu before it opens over source.
		/// </summary>
		protected virtual void BeforeShowPopupMenu(object source)
		{
			contextMenu.ItemLinks.Clear();
			if (source == clbAvailablePrivileges)
			{
				contextMenu.AddItem(miGrantAll);
			}
		}

		/// <summary>
		/// Grant All checks every permission available on the selected object.
		/// </summary>
		protected virtual void OnMenuItemClicked(object source, ItemClickEventArgs e)
		{
			if (e.Item == miGrantAll)
			{
				for (int i = 0; i < clbAvailablePrivileges.ItemCount; i++)
				{
					clbAvailablePrivileges.SetItemCheckState(i, CheckState.Checked);
				}
			}
		}

		/// <summary>
		/// Shows a CheckState value as it is.
		/// </summary>
		protected void QueryCheckStateByValue(object sender, QueryCheckStateByValueEventArgs e)
		{
			if (e.Value is CheckState)
			{
				e.CheckState = (CheckState)e.Value;
				e.Handled = true;
			}
			else if (e.Value is bool)
			{
				e.CheckState = (bool)e.Value ? CheckState.Checked : CheckState.Unchecked;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Keeps a check state as the value.
		/// </summary>
		protected void QueryValueByCheckState(object sender, QueryValueByCheckStateEventArgs e)
		{
			e.Value = e.CheckState;
			e.Handled = true;
		}

		private void FillObjects()
		{
			lstObjects.Items.Clear();
			DbObjectListHierarchy list = hierarchy as DbObjectListHierarchy;
			if (list == null)
			{
				return;
			}
			if (list.GetProperty("Database") == null)
			{
				list.SetProperty("Database", LocalObject.Owner);
			}
			try
			{
				foreach (DbObject dbObject in list.Objects)
				{
					lstObjects.Items.Add(dbObject);
				}
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(this, ex);
			}
		}

		private IDbObject SelectedObject => lstObjects.SelectedItem as IDbObject;

		private void FillAvailablePrivileges()
		{
			fillingAvailable = true;
			try
			{
				clbAvailablePrivileges.Items.Clear();
				IDbObject dbObject = SelectedObject;
				if (dbObject == null || LocalObject == null)
				{
					return;
				}
				string owner = GetOwner(dbObject);
				foreach (string name in GetAvailablePrivileges(dbObject, LocalObject.Name))
				{
					bool held = privileges.Any(p => IsOn(p, dbObject, owner) && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
					clbAvailablePrivileges.Items.Add(name, held ? CheckState.Checked : CheckState.Unchecked);
				}
			}
			finally
			{
				fillingAvailable = false;
			}
		}

		private static bool IsOn(Privilege privilege, IDbObject dbObject, string owner)
		{
			return string.Equals(privilege.ObjectName, dbObject.Name, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(privilege.ObjectOwner ?? string.Empty, owner ?? string.Empty, StringComparison.OrdinalIgnoreCase)
				&& string.IsNullOrEmpty(privilege.Column);
		}

		private void LstObjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillAvailablePrivileges();
			UpdateControls();
		}

		private void ClbAvailablePrivileges_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (fillingAvailable || Loading || LocalObject == null)
			{
				return;
			}
			IDbObject dbObject = SelectedObject;
			if (dbObject == null)
			{
				return;
			}
			string name = clbAvailablePrivileges.Items[e.Index].Value as string;
			string owner = GetOwner(dbObject);
			if (e.NewValue == CheckState.Checked)
			{
				Privilege privilege = CreatePrivilege(name, LocalObject.Name, dbObject, LocalObject is DbPrincipalGroup);
				privileges.Add(privilege);
				dtPrivileges.Rows.Add(GetPrivilegeRow(privilege));
			}
			else
			{
				foreach (Privilege privilege in privileges.Where(p => IsOn(p, dbObject, owner) && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).ToList())
				{
					privileges.Remove(privilege);
					foreach (DataRow row in dtPrivileges.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r[columnPrivilegeObjectIndex] == privilege).ToList())
					{
						dtPrivileges.Rows.Remove(row);
					}
				}
			}
			dtPrivileges.AcceptChanges();
			WasChanged = true;
			UpdateControls();
		}

		private void CheckEditGrantOption_CheckedChanged(object sender, EventArgs e)
		{
			if (Loading)
			{
				return;
			}
			GrantOptionChanged();
			WasChanged = true;
		}

		private void ClbAvailablePrivileges_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				BeforeShowPopupMenu(clbAvailablePrivileges);
				contextMenu.ShowPopup(clbAvailablePrivileges.PointToScreen(e.Location));
			}
		}
	}
}

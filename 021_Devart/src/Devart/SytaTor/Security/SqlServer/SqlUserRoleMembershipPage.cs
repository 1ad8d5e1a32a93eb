/*
 * Shows a grid of database roles with a three-state check box per role, for one user or for every
 * user of a principal group. On load, the SQL security manager is resolved and the object's
 * memberships are read into a map from user name to role names. Each role then gets Checked,
 * Indeterminate or Unchecked from how many users in that map hold it. Ticking a box edits that map
 * for all users at once. AppendModifiedObjects turns the server state and the edited map into two
 * role lists aligned by name, where each role carries its member users.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.Sql;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Devart.Shell;

namespace Devart.SytaTor.Security.SqlServer
{
	public class SqlUserRoleMembershipPage : SecurityEditorPage
	{
		private CustomGridControl gridControl;
		private CheckColumnGridView gridView;

		private RepositoryItemCheckEdit repositoryItemCheckEdit = new RepositoryItemCheckEdit();
		private IContainer components = null;

		/// <summary>
		/// User name to role names; GetRoleState reads it and OnEditValueChanged edits the lists in
		/// place, both casting each value to List&lt;string&gt;, so values must be that type.
		/// </summary>
		private Dictionary<string, IList<string>> userRolesMap;

		public SqlUserRoleMembershipPage()
		{
			InitializeComponent();
			// These three handlers let the check column store a CheckState cell value directly and
			// raise edits into the membership map.
			repositoryItemCheckEdit.EditValueChanged += OnEditValueChanged;
			repositoryItemCheckEdit.QueryCheckStateByValue += QueryCheckStateByValue;
			repositoryItemCheckEdit.QueryValueByCheckState += QueryValueByCheckState;
		}

		public bool Enabled
		{
			// Only works once LoadFromSource has created the check column.
			set => gridView.Columns["CheckColumn"].OptionsColumn.AllowEdit = value;
		}

		public Dictionary<string, IList<string>> UserRolesMap => userRolesMap;

		internal CheckColumnGridView RolesGridView => gridView;

		public override string Id => "PageRoles";

		/// <summary>
		/// Originals are read from the server for LocalObject and changes come from the map as
		/// edited in the grid, so both lists describe the same user set.
		/// </summary>
		public void AppendModifiedObjects(List<IDbObject> originalObjects, List<IDbObject> changedObjects)
		{
			List<IDbObject> objects = GetOriginalObjects(LocalObject);
			List<IDbObject> list = GetChangedObjects(LocalObject, userRolesMap, objects);
			originalObjects.AddRange(objects);
			changedObjects.AddRange(list);
		}

		/// <summary>
		/// Same as the overload above, but for a given user and membership map instead of this
		/// page's own state.
		/// </summary>
		public void AppendModifiedObjects(List<IDbObject> originalObjects, List<IDbObject> changedObjects, DbObject user, Dictionary<string, IList<string>> changedRoleMap)
		{
			List<IDbObject> objects = GetOriginalObjects(user);
			List<IDbObject> list = GetChangedObjects(user, changedRoleMap, objects);
			originalObjects.AddRange(objects);
			changedObjects.AddRange(list);
		}

		protected override void LoadToControlsInternal(DbObject localObject)
		{
			base.LoadToControlsInternal(localObject);
			SqlSecurity sqlSecurity = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(localObject.ConnectionSupport);
			SqlDatabaseSecurity dbSecurity = sqlSecurity.GetDbSecurity(localObject.Owner);
			Dictionary<string, IList<string>> roleNamesByUserName = GetRoleNamesByUserName(localObject, dbSecurity);
			LoadFromSource(dbSecurity, roleNamesByUserName);
		}

		/// <summary>
		/// A null map becomes an empty one, so GetRoleState counts zero users and every role loads
		/// Unchecked.
		/// </summary>
		internal void LoadFromSource(SqlDatabaseSecurity dbSecurity, Dictionary<string, IList<string>> rolesMap)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(new DataColumn("CheckColumn", typeof(CheckState)));
			dataTable.Columns.Add(new DataColumn("NameColumn", typeof(string)));
			userRolesMap = rolesMap;
			if (userRolesMap == null)
			{
				userRolesMap = new Dictionary<string, IList<string>>();
			}
			if (!dbSecurity.Roles.Filled)
			{
				dbSecurity.DescribeRoles();
			}
			foreach (SqlRole role in dbSecurity.Roles)
			{
				// Application roles have no members, so they get no row.
				if (!role.IsApplicationRole)
				{
					DataRow row = dataTable.NewRow();
					row.ItemArray = new object[2] { GetRoleState(role.Name), role.Name };
					dataTable.Rows.Add(row);
				}
			}
			gridControl.DataSource = dataTable;
			// PopulateColumns builds the grid columns from the table, and SetupColumns relies on
			// them existing.
			gridView.PopulateColumns(dataTable);
			SetupColumns();
		}

		private Dictionary<string, IList<string>> GetRoleNamesByUserName(IDbObject localObject, SqlDatabaseSecurity dbSecurity)
		{
			Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>();
			// A group yields one map entry per member user; any other object yields a single entry
			// under its own name.
			if (!(localObject is DbPrincipalGroup dbPrincipalGroup))
			{
				dictionary[localObject.Name] = SqlSecurityUtils.GetRolesByUser(dbSecurity, localObject.Name);
			}
			else
			{
				foreach (IDbPrincipal user in dbPrincipalGroup.Users)
				{
					DbObject dbObject = (DbObject)user;
					dictionary[dbObject.Name] = SqlSecurityUtils.GetRolesByUser(dbSecurity, dbObject.Name);
				}
			}
			return dictionary;
		}

		private List<IDbObject> GetOriginalObjects(DbObject localObject)
		{
			// An object not yet created has no memberships on the server, so there is nothing to
			// compare against.
			if (localObject.IsNotCreated)
			{
				return new List<IDbObject>();
			}
			SqlSecurity sqlSecurity = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(localObject.ConnectionSupport);
			SqlDatabaseSecurity dbSecurity = sqlSecurity.GetDbSecurity(localObject.Owner);
			IDictionary<string, IList<string>> roleNamesByUserName = GetRoleNamesByUserName(localObject, dbSecurity);
			return new List<IDbObject>(GetModifiedObjects(localObject, roleNamesByUserName));
		}

		private List<IDbObject> GetChangedObjects(IDbObject user, IDictionary<string, IList<string>> roles, List<IDbObject> originalObjects)
		{
			List<IDbObject> list = new List<IDbObject>(GetModifiedObjects(user, roles));
			Sort(originalObjects, list);
			return list;
		}

		private IList<IDbObject> GetChangedObjects()
		{
			List<IDbObject> objects = GetOriginalObjects(LocalObject);
			return GetChangedObjects(LocalObject, userRolesMap, objects);
		}

		/// <summary>
		/// With three users, a role found in 2 of their lists gives Indeterminate, in 3 gives
		/// Checked, and in none gives Unchecked. An empty map always gives Unchecked.
		/// </summary>
		private CheckState GetRoleState(string roleName)
		{
			CheckState result = CheckState.Unchecked;
			int num = 0;
			foreach (List<string> value in userRolesMap.Values)
			{
				if (value != null && value.Contains(roleName))
				{
					num++;
				}
			}
			if (num > 0)
			{
				result = CheckState.Indeterminate;
				if (num == userRolesMap.Keys.Count)
				{
					result = CheckState.Checked;
				}
			}
			return result;
		}

		/// <summary>
		/// Clones the longer list's tail into the shorter one. For example, with 5 items against 3,
		/// clones of items 3 and 4 are appended.
		/// </summary>
		private void AddNotCreatedRoles(List<IDbObject> secondCollection, List<IDbObject> firstCollection)
		{
			int num = firstCollection.Count;
			while (num < secondCollection.Count)
			{
				AddRole(firstCollection, secondCollection[num].CloneTo(null));
				num++;
			}
		}

		/// <summary>
		/// Clearing the members makes the added role a counterpart with no members, so a role
		/// missing on one side compares as having lost or gained all members; index -1 appends.
		/// </summary>
		private void AddRole(List<IDbObject> roles, IDbObject role, int index = -1)
		{
			if (!(role is SqlRole sqlRole))
			{
				return;
			}
			sqlRole.RoleMembers.Clear();
			if (index >= 0)
			{
				roles.Insert(index, sqlRole);
			}
			else
			{
				roles.Add(sqlRole);
			}
		}

		/// <summary>
		/// Inverts the user-to-roles map into one SqlRole per distinct role name, each listing its
		/// members with id -1. For example, {a:[r1,r2], b:[r1]} gives r1 with a and b, and r2 with
		/// a. A SqlUser adds its own name as the member; otherwise the map key is used.
		/// </summary>
		private IEnumerable<IDbObject> GetModifiedObjects(IDbObject user, IDictionary<string, IList<string>> roles)
		{
			Dictionary<string, IDbObject> dictionary = new Dictionary<string, IDbObject>();
			// A fixed role keeps its system flag, so that its script changes only its members.
			SqlDatabaseSecurity dbSecurity = ((SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(((IConnectionProvider)user).ConnectionSupport)).GetDbSecurity(user.Owner);
			foreach (string key in roles.Keys)
			{
				foreach (string item in roles[key])
				{
					if (!dictionary.ContainsKey(item))
					{
						dictionary[item] = new SqlRole(IocContainer, item, user.Owner, false, ((IConnectionProvider)user).ConnectionSupport, user.ServerInformation) { IsSystem = System.Linq.Enumerable.Any(dbSecurity.Roles, r => r.IsSystem && r.Name == item) };
					}
					List<RoleMember> members = ((SqlRole)dictionary[item]).RoleMembers;
					members.Add(new RoleMember(-1, (user is SqlUser) ? user.Name : key));
				}
			}
			return dictionary.Values;
		}

		/// <summary>
		/// Sorts both lists by name, ignoring case, and walks them in step. When names differ, a
		/// member-less clone of the smaller name goes into the other list at that index. First
		/// [a,c] and second [b,c] give a added to second, then b to first, ending with both as
		/// [a,b,c].
		/// </summary>
		private void Sort(List<IDbObject> firstCollection, List<IDbObject> secondCollection)
		{
			firstCollection.Sort((IDbObject x, IDbObject y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase));
			secondCollection.Sort((IDbObject x, IDbObject y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase));
			int i = 0;
			while (i < firstCollection.Count && i < secondCollection.Count)
			{
				int num = string.Compare(firstCollection[i].Name, secondCollection[i].Name, StringComparison.OrdinalIgnoreCase);
				if (num > 0)
				{
					AddRole(firstCollection, secondCollection[i].CloneTo(null), i);
				}
				else if (num < 0)
				{
					AddRole(secondCollection, firstCollection[i].CloneTo(null), i);
				}
				i++;
			}
			// A leftover tail past the shorter list's end is cloned across, so both lists end the
			// same length.
			if (firstCollection.Count > secondCollection.Count)
			{
				AddNotCreatedRoles(firstCollection, secondCollection);
			}
			else if (firstCollection.Count < secondCollection.Count)
			{
				AddNotCreatedRoles(secondCollection, firstCollection);
			}
		}

		private void SetupColumns()
		{
			if (gridView == null || gridView.Columns.Count == 0)
			{
				return;
			}
			GridColumn gridColumn = gridView.Columns["CheckColumn"];
			gridColumn.ColumnEdit = repositoryItemCheckEdit;
			gridColumn.OptionsColumn.FixedWidth = true;
			gridColumn.OptionsColumn.AllowSize = false;
			gridColumn.OptionsColumn.AllowEdit = true;
			gridColumn.OptionsColumn.AllowMove = false;
			gridColumn.ToolTip = null;
			gridColumn.OptionsColumn.ShowCaption = false;
			gridColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
			gridColumn.Width = WinUtils.Scale(25);
			gridColumn = gridView.Columns["NameColumn"];
			gridColumn.OptionsColumn.AllowFocus = false;
			gridColumn.OptionsColumn.AllowMove = false;
			gridColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
			gridColumn.OptionsFilter.AllowFilter = false;
			gridColumn.OptionsColumn.AllowEdit = false;
			gridColumn.OptionsColumn.FixedWidth = false;
			gridColumn.Caption = GlossaryRes.Name;
			// The name column takes the grid width left after the scaled 25-pixel check column.
			gridColumn.Width = gridControl.Width - WinUtils.Scale(25);
			gridColumn.Visible = true;
		}

		private void OnEditValueChanged(object sender, EventArgs e)
		{
			// The edited cell is taken to be in the focused row.
			DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
			string roleName = (string)dataRow["NameColumn"];
			CheckState state = (CheckState)((CheckEdit)sender).EditValue;
			// Indeterminate changes no list; only a definite state adds the role to, or removes it
			// from, every user.
			foreach (List<string> value in userRolesMap.Values)
			{
				if (state == CheckState.Unchecked && value.Contains(roleName))
				{
					value.Remove(roleName);
				}
				else if (state == CheckState.Checked && !value.Contains(roleName))
				{
					value.Add(roleName);
				}
			}
			WasChanged = true;
		}

		private void QueryValueByCheckState(object sender, QueryValueByCheckStateEventArgs e)
		{
			// Keeps the CheckState itself as the cell value, matching the CheckColumn's type.
			e.Value = e.CheckState;
			e.Handled = true;
		}

		private void QueryCheckStateByValue(object sender, QueryCheckStateByValueEventArgs e)
		{
			// Values of other types are left unhandled, for the editor's default conversion.
			if (e.Value is bool)
			{
				e.CheckState = (((bool)e.Value) ? CheckState.Checked : CheckState.Unchecked);
				e.Handled = true;
			}
			else if (e.Value is int || e.Value is CheckState)
			{
				e.CheckState = (CheckState)e.Value;
				e.Handled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid and its view with editing, sorting, filtering, grouping and menus set up
		/// for a plain checklist.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			gridControl = new CustomGridControl();
			gridView = new CheckColumnGridView();
			SuspendLayout();
			((ISupportInitialize)gridControl).BeginInit();
			((ISupportInitialize)gridView).BeginInit();
			gridControl.AccessibleRole = AccessibleRole.Table;
			gridControl.Dock = DockStyle.Fill;
			gridControl.MainView = gridView;
			gridControl.Name = "gridControl";
			gridControl.TabIndex = 0;
			gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1] { gridView });
			gridView.BorderStyle = BorderStyles.NoBorder;
			gridView.GridControl = gridControl;
			gridView.Name = "gridView";
			gridView.OptionsBehavior.Editable = true;
			gridView.OptionsCustomization.AllowFilter = false;
			gridView.OptionsCustomization.AllowGroup = false;
			gridView.OptionsCustomization.AllowSort = false;
			gridView.OptionsMenu.EnableColumnMenu = false;
			gridView.OptionsMenu.EnableFooterMenu = false;
			gridView.OptionsMenu.EnableGroupPanelMenu = false;
			gridView.OptionsNavigation.AutoFocusNewRow = true;
			gridView.OptionsNavigation.UseTabKey = false;
			gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView.OptionsView.ColumnAutoWidth = true;
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.OptionsView.RowAutoHeight = true;
			gridView.OptionsView.ShowIndicator = false;
			gridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(gridControl);
			base.Dock = DockStyle.Fill;
			base.Name = "SqlUserRoleMembershipPage";
			((ISupportInitialize)gridView).EndInit();
			((ISupportInitialize)gridControl).EndInit();
			ResumeLayout(performLayout: false);
		}
	}
}

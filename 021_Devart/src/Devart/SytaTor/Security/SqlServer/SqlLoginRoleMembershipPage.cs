/*
 * Shows every server role as a row with a three-state check box and keeps an in-memory map from
 * each login name to the list of server roles it belongs to. LoadToControlsInternal resolves the
 * server security object, reads that map for a single login or for every user of a principal
 * group, and FillCheckListBox turns it into a DataTable where a role is checked when all logins
 * hold it and indeterminate when only some do. Toggling a check box adds or removes that role in
 * every login's list. AppendModifiedObjects later turns the original and edited maps into two
 * name-aligned lists of SqlServerRole objects with their members, for before-and-after comparison.
 */
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using IDbObject = Devart.SytaTor.DbObjects.IDbObject;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Devart.SytaTor.Security.SqlServer
{
    public class SqlLoginRoleMembershipPage : SecurityEditorPage
    {
        /// <summary>
        /// Set in LoadToControlsInternal and passed on by GetRoleMemberships, so it must be
        /// assigned before any membership read.
        /// </summary>
        private SqlServerSecurity _security;
        
        private readonly RepositoryItemCheckEdit _checkEdit = new RepositoryItemCheckEdit();

        /// <summary>
        /// Login name to the names of its server roles; one key for a single login, one per user
        /// for a group. The check box handler edits these lists in place.
        /// </summary>
        private Dictionary<string, IList<string>> _roleMemberships;
        private CustomGridControl _dgServerRoles;
        private CheckColumnGridView _dgServerRolesView;
        private IContainer components = null;

        public SqlLoginRoleMembershipPage()
        {
            // InitComponent must run first because the behavior below attaches to
            // _dgServerRolesView, which it creates.
            InitComponent();
            _checkEdit.EditValueChanged += checkEdit_EditValueChanged;
            _checkEdit.QueryCheckStateByValue += checkEdit_QueryCheckStateByValue;
            _checkEdit.QueryValueByCheckState += checkEdit_QueryValueByCheckState;
            BehaviorManager bm = new BehaviorManager(Components);
            // A cell is disabled when its row's can-change flag is false, so roles listed as not
            // changeable cannot be toggled.
            bm.Attach<DisabledCellBehavior>(_dgServerRolesView, beh => beh.ProcessingCell += (o, e) => e.Disabled = !CanProcessCell(_dgServerRolesView.GetRowHandle(e.RecordId)));
        }

        public override string Id => "ServerRoles";

        public void AppendModifiedObjects(List<IDbObject> originalObjects, List<IDbObject> changedObjects)
        {
            // The original side is read again from server security, or is empty for an object not
            // yet created, while the changed side comes from the edited _roleMemberships.
            var roleMemberships = base.LocalObject.IsNotCreated
                                    ? new Dictionary<string, IList<string>>()
                                    : GetRoleMemberships(base.LocalObject);
            List<Devart.SytaTor.DbObjects.IDbObject> tmp = new List<Devart.SytaTor.DbObjects.IDbObject>(
                CollectRoleRoleObjects(base.LocalObject,
                                       roleMemberships));
            List<Devart.SytaTor.DbObjects.IDbObject> tmp2 = new List<Devart.SytaTor.DbObjects.IDbObject>(CollectRoleRoleObjects(base.LocalObject, _roleMemberships));
            // After alignment both lists hold the same role names at the same indexes, a role
            // missing from one side being added there with no members.
            AppendAndAlign(tmp, tmp2);
            originalObjects.AddRange(tmp);
            changedObjects.AddRange(tmp2);
        }

        protected override void LoadToControlsInternal(DbObject localObject)
        {
            base.LoadToControlsInternal(localObject);
            var security = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId)
                                           .Resolve<ISecurityManager>()
                                           .GetSecurityObject(localObject.ConnectionSupport);
            // _security must be set before GetRoleMemberships, which passes it to
            // SqlSecurityUtils.
            _security = security.ServerSecurity;
            var roleMemberships = GetRoleMemberships(localObject);
            FillCheckListBox(_security, roleMemberships);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The null check covers resizes raised before InitComponent has created the grid; the
            // grid is then kept inset by scaled margins of 12 and 8.
            if (_dgServerRoles != null)
            {
                _dgServerRoles.Width = Width - WinUtils.Scale(12);
                _dgServerRoles.Height = Height - WinUtils.Scale(8);
            }
        }

        internal void FillCheckListBox(SqlServerSecurity sqlSecurity,
                                       Dictionary<string, IList<string>> roleMemberships)
        {
            // The column order check, name, can-change must stay fixed, because CanProcessCell
            // reads the flag by position 2.
            DataTable srTable = new DataTable();
            srTable.Columns.Add(new DataColumn(_checkColumnName, typeof(CheckState)));
            srTable.Columns.Add(new DataColumn(_nameColumnName, typeof(string)));
            srTable.Columns.Add(new DataColumn(_canChangeColumnName, typeof(bool)));
            _roleMemberships = roleMemberships;
            // A null map becomes an empty one, so every role then shows Unchecked and toggling
            // changes no list.
            if (_roleMemberships == null) _roleMemberships = new Dictionary<string, IList<string>>();
            var noChangables = sqlSecurity.NoChangableServerRoles;
            foreach (string s in sqlSecurity.ServerRoleNames)
            {
                DataRow dr = srTable.NewRow();
                dr.ItemArray = new object[]
                               {
                                   CheckLoginIsInRoleExecutePermissions(s), s,
                                   !noChangables.Contains(s.ToLower())
                               };
                srTable.Rows.Add(dr);
            }
            this._dgServerRoles.DataSource = srTable;
            // PopulateColumns creates the grid columns from the table, and SetupGridView returns
            // early unless they exist.
            this._dgServerRolesView.PopulateColumns(srTable);
            SetupGridView();
        }

        /// <summary>
        /// Builds one SqlServerRole per role name found in any login's list and adds a member with
        /// id -1 for each login holding it; for a SqlLogin the member name is the object's own
        /// name, otherwise the map key. Example: map {a: [r1], b: [r1, r2]} on a group yields r1
        /// with members a and b, and r2 with member b.
        /// </summary>
        private IEnumerable<IDbObject> CollectRoleRoleObjects(IDbObject sqlObject,
                                                              Dictionary<string, IList<string>> roleMemberships)
        {
            Dictionary<string, IDbObject> roles = new Dictionary<string, IDbObject>();
            foreach (string login in roleMemberships.Keys)
            {
                foreach (string role in roleMemberships[login])
                {
                    if (!roles.ContainsKey(role))
                        roles[role] = new SqlServerRole(IocContainer, role, sqlObject.ConnectionSupport, sqlObject.ServerInformation);
                    List<RoleMember> members = ((SqlServerRole)roles[role]).RoleMembers;
                    members.Add(new RoleMember(-1, sqlObject is SqlLogin ? sqlObject.Name : login));
                }
            }
            return roles.Values;
        }

        private IList<IDbObject> GetChangedObjects()
        {
            return new List<IDbObject>(CollectRoleRoleObjects(base.LocalObject, _roleMemberships));
        }

        /// <summary>
        /// Sorts both lists by name ignoring case, then walks them together; where names differ, a
        /// member-less clone of the alphabetically earlier one goes into the other list at that
        /// index, and Append pads the shorter tail. Example: [bulkadmin, sysadmin] against
        /// [sysadmin]: at index 0 bulkadmin sorts first, so its empty clone enters the second list,
        /// and both become [bulkadmin, sysadmin].
        /// </summary>
        private void AppendAndAlign(List<IDbObject> objs1, List<IDbObject> objs2)
        {
            objs1.Sort((Comparison<IDbObject>)((x,y)=> string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase)));
            objs2.Sort((Comparison<IDbObject>)((x,y)=> string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase)));
            // The bounds are rechecked on each pass because inserts grow the lists.
            for (int i = 0; i < objs1.Count && i < objs2.Count; ++i)
            {
                int result = string.Compare(objs1[i].Name, objs2[i].Name, StringComparison.OrdinalIgnoreCase);
                if (result > 0) Insert(objs1, objs2[i].CloneTo(null), i);
                else if (result < 0) Insert(objs2, objs1[i].CloneTo(null), i);
            }
            if (objs1.Count > objs2.Count)
                Append(objs1, objs2);
            else if (objs1.Count < objs2.Count)
                Append(objs2, objs1);
        }

        /// <summary>
        /// Counts the logins whose list contains the role: none gives Unchecked, all gives Checked,
        /// some gives Indeterminate. With three users of a group and two in the role, the count is
        /// 2 of 3, so Indeterminate; null lists count as not containing it.
        /// </summary>
        private CheckState CheckLoginIsInRoleExecutePermissions(string roleName)
        {
            CheckState res = CheckState.Unchecked;
            int rolesCount = 0;
            foreach (List<string> roles in _roleMemberships.Values)
                if (roles != null && roles.Contains(roleName))
                    ++rolesCount;
            if (rolesCount > 0)
            {
                res = CheckState.Indeterminate;
                if (rolesCount == _roleMemberships.Keys.Count)
                    res = CheckState.Checked;
            }
            return res;
        }

        /// <summary>
        /// A principal group contributes one entry per user, read by user name; any other object
        /// contributes a single entry under its own name.
        /// </summary>
        private Dictionary<string, IList<string>> GetRoleMemberships(DbObject sqlObject)
        {
            Dictionary<string, IList<string>> roleMemberships = new Dictionary<string, IList<string>>();
            DbPrincipalGroup sqlLoginGroup = sqlObject as DbPrincipalGroup;
            if (sqlLoginGroup != null)
            {
                foreach (IDbPrincipal l in sqlLoginGroup.Users)
                {
                    DbObject login = (DbObject)l;
                    roleMemberships[login.Name] = SqlSecurityUtils.GetServerRolesByLogin(_security, login.Name);
                }
            }
            else
                roleMemberships[sqlObject.Name] = SqlSecurityUtils.GetServerRolesByLogin(_security, sqlObject.Name);
            return roleMemberships;
        }

        /// <summary>
        /// Appends member-less clones of src's items from index dest.Count onward, so both lists
        /// end with equal length.
        /// </summary>
        private void Append(List<IDbObject> src, List<IDbObject> dest)
        {
            for (int i = dest.Count; i < src.Count; ++i)
            {
                Insert(dest, src[i].CloneTo(null), -1);
            }
        }

        /// <summary>
        /// An object that is not a SqlServerRole is dropped; a role has its members cleared so it
        /// stands for a role with no members, and a negative index appends it.
        /// </summary>
        private void Insert(List<IDbObject> dest, IDbObject obj, int i)
        {
            if (!(obj is SqlServerRole role)) return;
            role.RoleMembers.Clear();
            if (i >= 0)
                dest.Insert(i, role);
            else
                dest.Add(role);
        }

        private void SetupGridView()
        {
            // Nothing to set up until PopulateColumns has created the columns.
            if (_dgServerRolesView == null || _dgServerRolesView.Columns.Count == 0) return;
            GridColumn col = _dgServerRolesView.Columns[_checkColumnName];
            col.ColumnEdit = _checkEdit;
            col.OptionsColumn.FixedWidth = true;
            col.OptionsColumn.AllowSize = false;
            col.OptionsColumn.AllowEdit = true;
            col.OptionsColumn.AllowMove = false;
            col.ToolTip = null;
            col.OptionsColumn.ShowCaption = false;
            col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // The same scaled 25 is subtracted from the grid width for the name column below.
            col.Width = WinUtils.Scale(25);
            col = _dgServerRolesView.Columns[_nameColumnName];
            col.OptionsColumn.AllowFocus = false;
            col.OptionsColumn.AllowMove = false;
            col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col.OptionsFilter.AllowFilter = false;
            col.OptionsColumn.AllowEdit = false;
            col.OptionsColumn.FixedWidth = false;
            col.Caption = GlossaryRes.Name;
            col.Width = _dgServerRoles.Width - WinUtils.Scale(25);
            col.Visible = true;
            col = _dgServerRolesView.Columns[_canChangeColumnName];
            // The can-change flag stays in the table for CanProcessCell but is not shown.
            col.Visible = false;
        }

        private bool CanProcessCell(int rowHandle)
        {
            var row = _dgServerRolesView.GetDataRow(rowHandle);
            // A handle with no data row is treated as editable.
            if (row == null) return true;
            return (bool)row.ItemArray[2];
        }

        private const string _checkColumnName = "CheckColumn";
        private const string _nameColumnName = "NameColumn";
        private const string _canChangeColumnName = "CanChangeColumn";

        private void checkEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The focused row tells which role the edited check box belongs to.
            var op = _dgServerRolesView.GetDataRow(_dgServerRolesView.FocusedRowHandle);
            string roleName = (string)op[_nameColumnName];
            CheckState state = (CheckState)((CheckEdit)sender).EditValue;
            // Unchecked removes the role from every login's list and Checked adds it where
            // missing; Indeterminate changes nothing.
            foreach (List<string> list in _roleMemberships.Values)
                if (state == CheckState.Unchecked && list.Contains(roleName))
                    list.Remove(roleName);
                else if (state == CheckState.Checked && !list.Contains(roleName))
                    list.Add(roleName);
            WasChanged = true;
        }

        void checkEdit_QueryValueByCheckState(object sender, QueryValueByCheckStateEventArgs e)
        {
            // Stores the CheckState itself as the cell value, matching the CheckState-typed table
            // column, so the indeterminate state survives the round trip.
            e.Value = e.CheckState;
            e.Handled = true;
        }

        void checkEdit_QueryCheckStateByValue(object sender, QueryCheckStateByValueEventArgs e)
        {
            // bool, int and CheckState values are mapped to a check state; any other value is left
            // unhandled for the editor.
            if (e.Value is bool)
            {
                e.CheckState = (bool)e.Value ? CheckState.Checked : CheckState.Unchecked;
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
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitComponent()
        {
            components = new Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this._dgServerRoles = new CustomGridControl();
            this._dgServerRolesView = new CheckColumnGridView();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgServerRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgServerRolesView)).BeginInit();
            // 
            // _dgServerRoles
            // 
            this._dgServerRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            // The view is both MainView and part of ViewCollection, so PopulateColumns in
            // FillCheckListBox works on the grid's visible view.
            this._dgServerRoles.MainView = this._dgServerRolesView;
            this._dgServerRoles.Name = "gridControl";
            this._dgServerRoles.TabIndex = 0;
            this._dgServerRoles.ViewCollection.AddRange(new BaseView[] { this._dgServerRolesView });
            this._dgServerRoles.AccessibleRole = AccessibleRole.Table;
            // 
            // gridView
            // 
            this._dgServerRolesView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._dgServerRolesView.GridControl = this._dgServerRoles;
            this._dgServerRolesView.Name = "gridView";
            this._dgServerRolesView.OptionsBehavior.Editable = true;
            this._dgServerRolesView.OptionsCustomization.AllowFilter = false;
            this._dgServerRolesView.OptionsCustomization.AllowGroup = false;
            this._dgServerRolesView.OptionsCustomization.AllowSort = false;
            this._dgServerRolesView.OptionsMenu.EnableColumnMenu = false;
            this._dgServerRolesView.OptionsMenu.EnableFooterMenu = false;
            this._dgServerRolesView.OptionsMenu.EnableGroupPanelMenu = false;
            this._dgServerRolesView.OptionsNavigation.AutoFocusNewRow = true;
            this._dgServerRolesView.OptionsNavigation.UseTabKey = false;
            this._dgServerRolesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._dgServerRolesView.OptionsView.ColumnAutoWidth = true;
            this._dgServerRolesView.OptionsView.ShowGroupPanel = false;
            this._dgServerRolesView.OptionsView.RowAutoHeight = true;
            this._dgServerRolesView.OptionsView.ShowIndicator = false;
            this._dgServerRolesView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this._dgServerRolesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            // 
            // SqlUserRoleMembershipPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._dgServerRoles);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "SqlUserRoleMembershipPage";
            ((System.ComponentModel.ISupportInitialize)(this._dgServerRolesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgServerRoles)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

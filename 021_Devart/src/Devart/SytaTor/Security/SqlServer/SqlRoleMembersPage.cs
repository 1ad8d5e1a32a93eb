/*
 * Shows a grid of the database's roles and users as candidate members of the edited role, or of
 * each role in an edited group, and writes check changes into those roles' RoleMembers lists.
 * LoadToControlsInternal fetches the database security and calls LoadToGrid, which builds a
 * DataTable, binds it and then configures the columns. Each row's tri-state check shows how many
 * edited roles already hold that member. Toggling a check adds or removes that member in every
 * edited role and sets WasChanged. A per-cell behavior locks rows that are marked unchangeable,
 * and locks every row on a Fabric warehouse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Security;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Security.SqlServer
{
    public class SqlRoleMembersPage : SecurityEditorPage
    {
        private CustomGridControl FGridControl;
        private CustomGridView FGridView;
        private RepositoryItemCheckEdit check;
        /// <summary>
        /// Database-level security for the edited object's owner, fetched again on each load.
        /// </summary>
        private SqlDatabaseSecurity FSecurity;
        /// <summary>
        /// When true, GetRowEnabled reports every row as disabled.
        /// </summary>
        private bool FIsFabricWarehouse;
        private System.ComponentModel.IContainer components = null;

        public SqlRoleMembersPage()
        {
            // Must run first, because the behavior attached below needs FGridView to exist.
            InitializeComponent();
            check = new RepositoryItemCheckEdit();
            check.CheckedChanged += cbRoleMember_CheckedChanged;
            // These two handlers make the editor store a CheckState rather than a bool, matching
            // the CheckState type of CheckColumn.
            check.QueryValueByCheckState += check_QueryValueByCheckState;
            check.QueryCheckStateByValue += check_QueryCheckStateByValue;
            // The disabled state is asked for per cell when it is needed, so FIsFabricWarehouse,
            // which is set after LoadToGrid, still takes effect.
            new BehaviorManager(Components).Attach<DisabledCellBehavior>(FGridView,
                behavior => behavior.ProcessingCell += (sender, e) => e.Disabled = !GetRowEnabled(FGridView.GetRowHandle(e.RecordId)));
        }

        public override string Id
        {
            get { return "RoleMembers"; }
        }

        protected override void LoadToControlsInternal(DbObject localObject)
        {
            base.LoadToControlsInternal(localObject);

            var security = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(localObject.ConnectionSupport);
            FSecurity = security.GetDbSecurity(localObject.Owner);
            LoadToGrid(FSecurity);
            // The property value is unboxed straight to bool and is read only later, by
            // GetRowEnabled.
            FIsFabricWarehouse = (bool)((IPropertyProvider)localObject.ConnectionSupport.ServerInformation).GetProperty("IsFabricWarehouse");
        }

        internal void LoadToGrid(SqlDatabaseSecurity security)
        {
            // ItemArray below must follow this column order; GetRowEnabled reads CanChangeColumn
            // by its index, 3.
            var role_table = new DataTable();
            role_table.Columns.Add(new DataColumn("CheckColumn", typeof(CheckState)));
            role_table.Columns.Add(new DataColumn("NameColumn", typeof(string)));
            role_table.Columns.Add(new DataColumn("ObjectIdColumn", typeof(int)));
            role_table.Columns.Add(new DataColumn("CanChangeColumn", typeof(bool)));

            var objects = new List<KeyValuePair<string, int>>();

            // Both lists are described before they are enumerated.
            security.DescribeRoles();
            security.DescribeUsers();
            // Collect roles.
            foreach (SqlRole sqlRole in security.Roles)
            {
                // Skipping the edited object by name keeps a role from being offered as a member
                // of itself.
                if (sqlRole.IsApplicationRole || sqlRole.IsSystem || sqlRole.Name == LocalObject.Name)
                    continue;
                objects.Add(new KeyValuePair<string, int>(sqlRole.Name, (int)sqlRole.ObjectId));
            }

            // Collect users.
            foreach (SqlUser sqlUser in security.Users)
            {
                if (sqlUser.IsSystem || sqlUser.Name == "dbo")
                    continue;
                objects.Add(new KeyValuePair<string, int>(sqlUser.Name, (int)sqlUser.ObjectId));
            }

            // Сort objects.
            objects.Sort((x, y) => string.CompareOrdinal(x.Key, y.Key));

            // Names are looked up lowercased, so this set is matched against lowercase names.
            var noChangableRoleMembers = security.NoChangableRoleMembers;

            foreach (KeyValuePair<string, int> pair in objects)
            {
                DataRow row = role_table.NewRow();
                // Example: with three edited roles and a member held by two of them, the count is
                // 2, giving Indeterminate; if all three hold it, the count is 3, giving Checked.
                int memberCount = GetRoleMembersById(pair.Value).Count;
                CheckState checkState = memberCount == 0 ? CheckState.Unchecked : CheckState.Indeterminate;
                // If there are no edited roles, both counts are 0, so the row becomes Checked.
                if (memberCount == GetRoleMembers().Count)
                    checkState = CheckState.Checked;
                row.ItemArray = new object[]
                {
                    checkState,
                    pair.Key,
                    pair.Value,
                    !noChangableRoleMembers.Contains(pair.Key.ToLower())
                };
                role_table.Rows.Add(row);
            }
            FGridControl.DataSource = role_table;
            // PopulateColumns creates the columns that ConfigureGridView looks up by name;
            // ConfigureGridView does nothing when no columns exist.
            FGridView.PopulateColumns(role_table);
            ConfigureGridView();
        }

        /// <summary>
        /// Retrieve collection of rolemembers to which we add database roles.
        /// </summary>
        /// <returns>Collection of members to be inserted in database roles.</returns>
        private IList<IDbPrincipal> GetRoleMembers()
        {
            IList<IDbPrincipal> roleMembers;
            DbPrincipalGroup principalGroup = LocalObject as DbPrincipalGroup;
            if (principalGroup != null)
            {
                roleMembers = principalGroup.Users;
            }
            else
            {
                // Only database role member.
                roleMembers = new List<IDbPrincipal>();
                roleMembers.Add((IDbPrincipal)LocalObject);
            }
            return roleMembers;
        }

        /// <summary>
        /// Returns one RoleMember for each edited role that already holds the given id, so the
        /// count ranges from 0 to the number of edited roles.
        /// </summary>
        private IList<RoleMember> GetRoleMembersById(int pairValue)
        {
            IList<RoleMember> list = new List<RoleMember>();

            foreach (IDbPrincipal roleMember in GetRoleMembers())
            {
                RoleMember member = GetMemberById(roleMember, pairValue);
                if (member != null)
                    list.Add(member);
            }
            return list;
        }

        /// <summary>
        /// Try to find member object in database role's Members collection with the specified id.
        /// </summary>
        /// <param name="roleMember">Perhaps this is a role member.</param>
        /// <param name="memberId">Object id</param>
        /// <returns>The member object, if there is one in the collection, null in another case.</returns>
        private RoleMember GetMemberById(IDbPrincipal roleMember, int memberId)
        {
            // Casts the principal to SqlRole and returns the first entry whose MemberId matches.
            foreach (RoleMember member in ((SqlRole)roleMember).RoleMembers)
            {
                if (member.MemberId == memberId)
                    return member;
            }
            return null;
        }

        /// <summary>
        /// Configures grid columns on default state.
        /// </summary>
        private void ConfigureGridView()
        {
            if (FGridView is null || FGridView.Columns.Count == 0)
                return;
            GridColumn column = FGridView.Columns["CheckColumn"];

            column.ColumnEdit = check;
            column.OptionsColumn.FixedWidth = true;
            column.OptionsColumn.AllowSize = false;
            column.OptionsColumn.AllowEdit = true;
            column.OptionsColumn.AllowMove = false;
            column.ToolTip = null;
            column.OptionsColumn.ShowCaption = false;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            column.Width = WinUtils.Scale(25);

            column = FGridView.Columns["NameColumn"];
            column.OptionsColumn.AllowFocus = false;
            column.OptionsColumn.AllowMove = false;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsFilter.AllowFilter = false;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.FixedWidth = false;
            column.Caption = GlossaryRes.Name;
            // The name column fills the grid width left over after the check column's scaled 25
            // pixels.
            column.Width = FGridControl.Width - WinUtils.Scale(25);
            column.Visible = true;

            column = FGridView.Columns["ObjectIdColumn"];
            column.OptionsColumn.AllowFocus = false;
            column.OptionsColumn.AllowMove = false;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsFilter.AllowFilter = false;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.FixedWidth = false;
            column.Visible = false;

            // Hidden by index, this is CanChangeColumn, which is still read through the row data.
            column = FGridView.Columns[3];
            column.Visible = false;
        }

        /// <summary>
        /// Rows are disabled on a Fabric warehouse, enabled when no data row exists for the handle,
        /// and otherwise follow the row's CanChangeColumn value.
        /// </summary>
        private bool GetRowEnabled(int rowHandle)
        {
            if (FIsFabricWarehouse)
            {
                return false;
            }

            DataRow row = FGridView.GetDataRow(rowHandle);
            if (row == null)
            return true;
            return (bool)row.ItemArray[3];
        }

        #region Events

        private void cbRoleMember_CheckedChanged(object sender, EventArgs e)
        {
            // The focused row is taken to be the row whose check was just toggled.
            DataRow row = FGridView.GetDataRow(FGridView.FocusedRowHandle);
            var objectName = (String)row["NameColumn"];
            int objectId = (int)row["ObjectIdColumn"];

            CheckState check_state = (CheckState)((CheckEdit)sender).EditValue;

            // The matching member objects are collected once, across all edited roles, before any
            // list is changed.
            IList<RoleMember> members = GetRoleMembersById(objectId);
            foreach (IDbPrincipal roleMember in GetRoleMembers())
            {
                IList<RoleMember> member_list = ((SqlRole)roleMember).RoleMembers;

                // Delete menber from role members.
                if (check_state == CheckState.Unchecked)
                {
                    // Each edited role loses whichever of those collected objects its list
                    // contains.
                    foreach (RoleMember member in members)
                        if (member_list.Contains(member))
                            member_list.Remove(member);
                }
                // Add member to role members.
                else if (GetMemberById(roleMember, objectId) == null)
                    member_list.Add(new RoleMember(objectId, objectName));
            }
            WasChanged = true;
        }

        private void check_QueryValueByCheckState(object sender, QueryValueByCheckStateEventArgs e)
        {
            e.Value = e.CheckState;
            e.Handled = true;
        }

        private void check_QueryCheckStateByValue(object sender, QueryCheckStateByValueEventArgs e)
        {
            // A bool maps to Checked or Unchecked, and an Int32 or CheckState is cast directly;
            // other values are left unhandled for the editor's default.
            if (e.Value is bool)
            {
                e.CheckState = ((bool)e.Value) ? CheckState.Checked : CheckState.Unchecked;
                e.Handled = true;
            }
            else if (e.Value is Int32 || e.Value is CheckState)
            {
                e.CheckState = ((CheckState)e.Value);
                e.Handled = true;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.FGridControl = new CustomGridControl();
            this.FGridView = new CustomGridView();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FGridView)).BeginInit();
            // 
            // gridControl
            // 
            this.FGridControl.Dock = DockStyle.Fill;
            this.FGridControl.MainView = this.FGridView;
            this.FGridControl.Name = "gridControl";
            this.FGridControl.TabIndex = 0;
            this.FGridControl.ViewCollection.AddRange(new BaseView[] { this.FGridView });
            this.FGridControl.AccessibleRole = AccessibleRole.Table;
            // 
            // gridView
            // 
            this.FGridView.BorderStyle = BorderStyles.NoBorder;
            this.FGridView.GridControl = this.FGridControl;
            this.FGridView.Name = "gridView";
            this.FGridView.OptionsBehavior.Editable = true;
            this.FGridView.OptionsCustomization.AllowFilter = false;
            this.FGridView.OptionsCustomization.AllowGroup = false;
            this.FGridView.OptionsCustomization.AllowSort = false;
            this.FGridView.OptionsMenu.EnableColumnMenu = false;
            this.FGridView.OptionsMenu.EnableFooterMenu = false;
            this.FGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.FGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.FGridView.OptionsNavigation.UseTabKey = false;
            this.FGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.FGridView.OptionsView.ColumnAutoWidth = true;
            this.FGridView.OptionsView.ShowGroupPanel = false;
            this.FGridView.OptionsView.RowAutoHeight = true;
            this.FGridView.OptionsView.ShowIndicator = false;
            this.FGridView.HorzScrollVisibility = ScrollVisibility.Auto;
            this.FGridView.FocusRectStyle = DrawFocusRectStyle.None;
            // 
            // SqlUserRoleMembershipPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.FGridControl);
            this.Dock = DockStyle.Fill;
            this.Name = "SqlUserRoleMembershipPage";
            ((System.ComponentModel.ISupportInitialize)(this.FGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FGridControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

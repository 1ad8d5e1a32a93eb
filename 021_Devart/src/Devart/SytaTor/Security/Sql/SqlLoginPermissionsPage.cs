/*
 * Provides the server-level permissions grid for a SQL Server login or a group of principals,
 * adding a Deny check column at index 3 after the base grid's columns. LoadToControlsInternal
 * first fills the available permission names, either from a fixed list or from
 * sys.fn_builtin_permissions on the server, and the base load then builds rows through the
 * CreatePrivilege and GetPrivilegeRow overrides. Each row holds the name, a Grant view, an admin
 * view tied to that same Grant view, and a Deny view, all backed by the shared privileges
 * collection. When a column's group check is toggled, the other check columns are refreshed
 * through the toggle map.
 */
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Devart.SytaTor.DbEditors;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Security.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace Devart.SytaTor.Security.Sql
{
    internal class SqlLoginPermissionsPage : DbPrivilegeEditorPage
    {
        /// <summary>
        /// Permission names offered when the server version number is below 9000000; at or above it
        /// the names come from the server query instead.
        /// </summary>
        private static readonly string[] serverPrivileges = new[]
                                                            {
                                                                "ALTER DATABASE",
                                                                "CREATE DATABASE",
                                                                "BULK INSERT",
                                                                "DBCC",
                                                                "DENY",
                                                                "GRANT",
                                                                "KILL",
                                                                "RECONFIGURE",
                                                                "RESTORE",
                                                                "REVOKE",
                                                                "SHUTDOWN"
                                                            };
        private DataColumn _colDeny;

        /// <summary>
        /// Maps a toggled column index to the other check columns whose states must be recomputed;
        /// key -1 is the fallback for any column not listed.
        /// </summary>
        private readonly Dictionary<int, int[]> _toggleMap;
        protected RepositoryItemICheckableEdit _repoCheck = new RepositoryItemICheckableEdit();

        public SqlLoginPermissionsPage()
        {
            // InitializeComponent must run first because it creates _colDeny, which
            // InitIdentifiers then renames.
            InitializeComponent();
            InitIdentifiers();
            // Deny (3) toggled refreshes With Grant (2) and Grant (1); Grant (1) refreshes 2 and
            // 3; any other column, such as 2, falls to key -1 and refreshes 1 and 3.
            _toggleMap = new Dictionary<int, int[]>
                    {
                        { 3, new[] { 2, 1 } },
                        { 1, new[] { 2, 3 } },
                        { -1, new[] { 1, 3 } }
                    };
            dgPrivilegesView.GroupCheckToggled += _dgPrivilegesView_GroupCheckToggled;
        }

        public override string Id => "ServerPermissions";

        protected override void LoadToControlsInternal(DbObject currentSqlObject)
        {
            // allPrivileges has to be set before the base load, which builds the grid from it.
            allPrivileges = GetPrivilegeNames(currentSqlObject.ConnectionSupport);
            base.LoadToControlsInternal(currentSqlObject);
        }

        protected override void InitGrid()
        {
            base.InitGrid();
            // Column 2 shows the admin view and column 3 the Deny view that GetPrivilegeRow places
            // at those positions, so these indexes must match that row layout.
            dgPrivilegesView.Columns[2].Caption = DbEditorsSR.WithGrantOption;
            dgPrivilegesView.Columns[3].Width = 82;
            dgPrivilegesView.Columns[3].ColumnEdit = _repoCheck;
            dgPrivilegesView.Columns[3].Caption = Devart.SytaTor.SqlServer.SqlObjectEditorsRes.SqlLoginServerPermissionsPage_colDeny_ColumnName;
            // Adds column 3 to the view's check columns, so toggling it raises GroupCheckToggled
            // like the other check columns.
            dgPrivilegesView.AddCheckColumn(dgPrivilegesView.Columns[3]);
            dgPrivilegesView.Columns[3].OptionsColumn.ShowCaption = true;
            _repoCheck.GlyphAlignment = HorzAlignment.Near;
            _repoCheck.Caption = string.Empty;
        }

        protected override object[] GetPrivilegeRow(PrivilegeView privilegeView, bool multipleObjCase)
        {
            // The same Grant view is handed to the admin view as its dependent view, so With Grant
            // Option follows the row's Grant cell; the array order is the grid column order 0 to
            // 3.
            SqlPrivilegeView grantView = new SqlPrivilegeView(
                privilegeView.Privilege, privileges, SqlPrivilegeState.Grant);
            return new object[]
                   {
                       privilegeView.Privilege.Name,
                       grantView,
                       new SqlPrivilegeAdminView(privilegeView.Privilege, privileges, grantView),
                       new SqlPrivilegeView(privilegeView.Privilege, privileges, SqlPrivilegeState.Deny)
                   };
        }

        protected override PrivilegeView CreatePrivilege(string name)
        {
            // Reuses the privilege already in the collection when the name is found; otherwise a
            // fresh SqlPrivilege with state None is made without being added to the collection.
            int idx = privileges.IndexOf(name);
            Privilege privilege = idx < 0
                                      ? new SqlPrivilege(name, null, null, SqlPrivilegeState.None)
                                      : privileges[idx];
            // For a group of principals only a newly made privilege is wrapped as a group
            // privilege with all flags false; existing entries are used as stored.
            if (LocalObject is DbPrincipalGroup && idx < 0)
            {
                privilege = new SqlGroupPrivilege(privilege, false, false, false);
            }
            return new PrivilegeView(privilege, privileges);
        }

        private IList<string> GetPrivilegeNames(IDataConnectionSupport db)
        {
            // Below the threshold a new list copied from the fixed array is returned, so changes
            // to it leave serverPrivileges untouched.
            if (db.ServerInformation.ServerVersionNumber < 9000000)
                return new List<string>(serverPrivileges);

            List<string> privs = new List<string>();
            IIocContainer container = ServiceManager.GetContainer(db.Provider);
            // Reads the server-scope built-in permission names in name order through a lock
            // context bound to this connection that adds the locker named
            // ReadUncommitedConnectionLocker.
            QueryHelper.ExecuteReader(db,
                                      @"SELECT
  permission_name
FROM sys.fn_builtin_permissions ('SERVER')
ORDER BY
  permission_name",
                                      container
                                          .Resolve<LockConnectionContext>()
                                          .SetDatabase(db)
                                          .AddLockers(new[]
                                                      { "ReadUncommitedConnectionLocker" }),
                                      null,
                                      delegate(IDataReader reader)
                                      {
                                          // A null reader leaves privs empty, so the grid then
                                          // shows no permissions.
                                          if (reader != null)
                                              while (reader.Read())
                                              {
                                                  privs.Add(reader.GetString(reader.GetOrdinal("permission_name")));
                                              }
                                      });
            return privs;
        }

        private void _dgPrivilegesView_GroupCheckToggled(object sender, GroupCheckToggledEventArgs e)
        {
            // Recomputes the check state of each column listed for the toggled one.
            foreach (int i in _toggleMap[GetMapIndex(e.Column)])
            {
                dgPrivilegesView.UpdateCheckStates(dgPrivilegesView.Columns[i]);
            }
        }

        private int GetMapIndex(GridColumn column)
        {
            // The key >= 0 test runs first, so Columns[-1] is never evaluated for the fallback
            // key.
            var keys = from key in _toggleMap.Keys
                where key >= 0 && dgPrivilegesView.Columns[key] == column
                select key;
            // A column matching no listed key, such as column 2, yields -1 and so selects the
            // fallback entry.
            return keys.Any() ? keys.Single() : -1;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a Deny data column of type ICheckable to the dtPrivileges table so each row can
        /// hold the Deny view after the base columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // colDeny
            // 
            this._colDeny = new DataColumn();
            this.dtPrivileges.Columns.Add(this._colDeny);
            this._colDeny.DataType = typeof(ICheckable);
            this._colDeny.ColumnName = "Deny";
            // 
            // SqlLoginEditorUserMappingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SqlLoginEditorUserMappingPage";
            this.ResumeLayout(false);
        }

        private void InitIdentifiers()
        {
            // Replaces the designer name "Deny" with the resource text that is also used as the
            // grid column caption.
            this._colDeny.ColumnName = SqlObjectEditorsRes.SqlLoginServerPermissionsPage_colDeny_ColumnName;
        }

        #endregion
    }
}

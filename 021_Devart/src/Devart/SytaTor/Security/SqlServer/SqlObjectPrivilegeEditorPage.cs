/*
 * Extends the generic object privilege editor for SQL Server by adding Grant and Deny check
 * columns to the privileges table and a Deny All menu command. Each grid row mirrors one privilege
 * object: GetPrivilegeRow turns its SqlPrivilegeState into check states. The check-edit handlers
 * and menu commands write state back to both the row and the privilege, and checking Grant or Deny
 * clears the other. A SqlPrivilegesResolver, set up with the loaded object's connection, supplies
 * the available privilege names and is handed to the hierarchy. The constructor shifts the base
 * column indices to make room for the inserted columns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

using Devart.Shell;
using DevExpress.XtraBars;
using Devart.Windows.Forms.XtraBars;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Security.Privileges;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor;

namespace Devart.SytaTor.Security.SqlServer
{
	internal class SqlObjectPrivilegeEditorPage : DbObjectPrivilegeEditorPage
	{
		#region Fields


		/// <summary>
		/// Ordinal of the Deny column, which is appended after the privilege-object column.
		/// </summary>
		private int columnDenyIndex;
		/// <summary>
		/// Ordinal of the Grant column, which sits just before grant option.
		/// </summary>
		private int columnGrantIndex;
		
		private RepositoryItemCheckEdit checkEditDeny = new RepositoryItemCheckEdit();
		private RepositoryItemCheckEdit checkEditGrant = new RepositoryItemCheckEdit();
		private DBarButtonItem miDenyAll = new DBarButtonItem();
		private System.Data.DataColumn colDeny;
		private System.Data.DataColumn colGrant;
		/// <summary>
		/// Owner of the object last loaded, compared in NeedRefreshHierarchy to detect a database
		/// switch.
		/// </summary>
		private string loadedOwner;
		private SqlPrivilegesResolver privilegesResolver;
		
		#endregion

		#region Constructor

		public SqlObjectPrivilegeEditorPage()
		{
			// InitializeComponent must run before the index shifts below, because it inserts Grant
			// at the still unshifted grant-option ordinal.
			InitializeComponent();
			InitializeLocalization();
			// Grant takes grant option's old slot, so grant option and the privilege-object column
			// each move one place right, and Deny lands just after the privilege object.
			columnGrantIndex = columnGrantOptionIndex;
			columnGrantOptionIndex++;

			columnPrivilegeObjectIndex++;
			columnDenyIndex = columnPrivilegeObjectIndex + 1;

			clbAvailablePrivileges.Width = 270;
			chkShowAll.Visible = false;
			privilegesResolver = new SqlPrivilegesResolver();
		}

		#endregion

		
		#region SqlObjectPrivilegeEditorPage Members

		
		protected override void LoadToControlsInternal(DbObject dbObject)
		{
			// The resolver is bound to this object's connection before the base load, so
			// GetAvailablePrivileges and CreateHierarchy query the right server.
			privilegesResolver.Initialize(dbObject.ConnectionSupport);
			base.LoadToControlsInternal(dbObject);
			loadedOwner = dbObject.Owner;
		}

		
		public override void UpdateControls()
		{
			if (Loading || LocalObject == null) return;

			base.UpdateControls();

			miDenyAll.Enabled = false;
			// Deny All stays available while any privilege in the list is still unchecked. Once
			// all are checked, the rows decide instead: any row not denied enables Deny All, and
			// any denied or indeterminate row enables Grant All.
			if (clbAvailablePrivileges.CheckedIndices.Count != clbAvailablePrivileges.ItemCount)
			{
				miDenyAll.Enabled = true;
			}
			else
			{
				// Checking Deny All's state
				foreach (System.Data.DataRow row in dtPrivileges.Rows)
				{
					if (row.RowState == System.Data.DataRowState.Deleted)
						continue;

					if ((CheckState)row[columnDenyIndex] == CheckState.Unchecked)
						miDenyAll.Enabled = true;
					else 
						miGrantAll.Enabled = true;
					// The scan stops as soon as both commands are enabled, since no further row
					// can change either state.
					if (miDenyAll.Enabled && miGrantAll.Enabled)
						break;
				}
			}
		}

		protected override IHierarchy CreateHierarchy()
		{
			IHierarchy hierarchy = base.CreateHierarchy();
			IPropertyProvider propertyProvider = (IPropertyProvider)hierarchy;
			propertyProvider.SetProperty("Database", LocalObject.Owner);
			propertyProvider.SetProperty("AvailablePrivileges", privilegesResolver);
			return hierarchy;
		}

		protected override Privilege CreatePrivilege(string privilegeName, string grantee, IDbObject dbObject, bool isGroupPrivilege)
		{
			DbObject localObject = dbObject as DbObject;
			// New privileges start in the Granted state.
			SqlPrivilege privilege = new SqlPrivilege(privilegeName, dbObject.Name, GetOwner(localObject), SqlPrivilegeState.Granted);
			privilege.ObjectType = dbObject.ObjectType;
			// For a column, the privilege names the column and takes its object name from the
			// column's Owner. The object owner is the schema of the owning object, or the column's
			// own Owner when the owning object is not schema-scoped.
			if (dbObject is IDbColumn)
			{
				privilege.Column = dbObject.Name;
				privilege.ObjectName = dbObject.Owner;
				if (dbObject.OwnerObject != null)
					privilege.ObjectOwner = SqlDbObjectUtils.IsSchemaObject(((DbObject)dbObject.OwnerObject).ObjectType) ?
						dbObject.OwnerObject.SchemaName : localObject.Owner;
			}

			if (isGroupPrivilege)
				return new SqlGroupPrivilege(privilege, true, false, false);

			return privilege;
		}

		protected override string GetOwner(IDbObject dbObject)
		{
			DbObject localObject = null;
			IDbColumn column = dbObject as IDbColumn;
			if (column != null)
				localObject = column.OwnerObject as DbObject;
			else
				localObject = dbObject as DbObject;

			string owner = null;
			// A Database object owns itself, so its name is returned. Schema-scoped objects yield
			// their schema name, and others yield Owner. Columns are resolved through their owning
			// object first.
			if (localObject.ObjectType == "Database")
				owner = localObject.Name;
			else
				owner = SqlDbObjectUtils.IsSchemaObject(localObject.ObjectType) ?
						localObject.SchemaName : localObject.Owner;

			return owner;
		}

		protected override object[] GetPrivilegeRow(Privilege privilege)
		{
			string objectName = privilege.ObjectName;
			// Column privileges are shown as object and column joined by a dot, for example
			// "Orders" and "Id" give "Orders.Id".
			if (!string.IsNullOrEmpty(privilege.Column))
				objectName = objectName + "." + privilege.Column;

			SqlGroupPrivilege groupPrivilege = privilege as SqlGroupPrivilege;
			// Plain privileges get image 0, as do group privileges that belong to all users and
			// have a uniform deny value. Other group privileges get image 1.
			int imageIndex = (groupPrivilege == null || (groupPrivilege.BelongsToAllUsers && groupPrivilege.DenyOptionHasValue)) ? 0 : 1;

			// Granted and GrantedWithOption both check Grant. For a group privilege, a check box
			// shows Indeterminate when its members do not share one value.
			SqlPrivilegeState rightsState = (privilege as ISqlPrivilege).State;
			bool isGrant = rightsState == SqlPrivilegeState.Granted || rightsState == SqlPrivilegeState.GrantedWithOption;
			bool isGrantOption = privilege.AdminOption;

			bool isDeny = (rightsState == SqlPrivilegeState.Denied);
			return new object[] 
				{
					imageIndex,										// Рисунок типа привилегии
					privilege.Name,									// Имя привилегии

					privilege.ObjectOwner,							// Имя владельца объекта
					objectName,										// Имя объекта или столбца

					(groupPrivilege == null || groupPrivilege.BelongsToAllUsers) ?	// Состояние флага выдачи привилегии
						(isGrant ?	CheckState.Checked : 
									CheckState.Unchecked) : CheckState.Indeterminate,

					(groupPrivilege == null || groupPrivilege.AdminOptionHasValue) ? // Состояние флага возможности сделать GRANT
																				(isGrantOption ? CheckState.Checked
																								: CheckState.Unchecked) : CheckState.Indeterminate,

					privilege,											// Привилегия

					(groupPrivilege == null || groupPrivilege.DenyOptionHasValue) ? // Состояние Deny
							(isDeny ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate
				};
		}

		protected override void InitGrid()
		{
			base.InitGrid();
			dgPrivilegesView.Columns[columnDenyIndex].Width = 82;
			dgPrivilegesView.Columns[columnDenyIndex].ColumnEdit = checkEditDeny;
			dgPrivilegesView.Columns[columnDenyIndex].OptionsColumn.AllowEdit = true;

			dgPrivilegesView.Columns[columnGrantIndex].Width = 82;
			dgPrivilegesView.Columns[columnGrantIndex].ColumnEdit = checkEditGrant;
			dgPrivilegesView.Columns[columnGrantIndex].OptionsColumn.AllowEdit = true;

			// The grant option column is made visible, and every column takes focus so the check
			// editors can be reached.
			dgPrivilegesView.Columns[columnGrantOptionIndex].Visible = true;
			for (int i = 0; i < dgPrivilegesView.Columns.Count; i++)
				dgPrivilegesView.Columns[i].OptionsColumn.AllowFocus = true;
		}

		protected override bool NeedRefreshHierarchy(DbObject dbObject)
		{
			// A change of owner means another database, whose principals and privileges differ, so
			// the hierarchy is rebuilt.
			return base.NeedRefreshHierarchy(dbObject) || dbObject.Owner != loadedOwner;
		}

		#endregion

		#region Private Methods


		protected override void GrantOptionChanged()
		{
			base.GrantOptionChanged();

			System.Data.DataRow row = dgPrivilegesView.GetDataRow(dgPrivilegesView.FocusedRowHandle);
			Privilege p = (Privilege)row[columnPrivilegeObjectIndex];
			ISqlPrivilege sqlPrivilege = (p as ISqlPrivilege);

			// Setting the grant option implies a grant, so the state becomes GrantedWithOption or
			// Granted, Deny is cleared and Grant is checked.
			sqlPrivilege.State = p.AdminOption ? SqlPrivilegeState.GrantedWithOption : SqlPrivilegeState.Granted;

			row[columnDenyIndex] = CheckState.Unchecked;
			row[columnGrantIndex] = CheckState.Checked;
			row[columnImageIndex] = 0;
			// AcceptChanges returns the row to Unchanged. The edit itself is carried by the
			// privilege object.
			row.AcceptChanges();

		}

		protected override ICollection<string> GetAvailablePrivileges(IDbObject dbObject, string grantee)
		{
			return privilegesResolver.Resolve(dbObject, grantee);
		}
		

		#endregion

		#region User Event Handlers

		
		protected override void BeforeShowPopupMenu(object source)
		{
			base.BeforeShowPopupMenu(source);
			// Deny All is offered only in the menu of the available-privileges list.
			// UpdateControls then sets its enabled state.
			if (source == clbAvailablePrivileges)
				contextMenu.AddItem(miDenyAll);
			UpdateControls();
		}

		protected override void OnMenuItemClicked(object source, ItemClickEventArgs e)
		{
			base.OnMenuItemClicked(source, e);
			if (e.Item == miGrantAll)
			{
				foreach (System.Data.DataRow row in dtPrivileges.Rows)
				{
					// Deleted rows throw when their fields are written, so they are skipped.
					if (row.RowState == System.Data.DataRowState.Deleted)
						continue;

					// The Grant and Deny columns hold CheckState values.
					row[columnDenyIndex] = CheckState.Unchecked;
					row[columnGrantIndex] = CheckState.Checked;
					row.AcceptChanges();
				}
			}
		}

		private void checkEditDeny_CheckedChanged(object sender, System.EventArgs e)
		{
			// Changing rights state
			System.Data.DataRow row = dgPrivilegesView.GetDataRow(dgPrivilegesView.FocusedRowHandle);
			// The edited value is read from the editor, because the row still holds the old value
			// when this handler fires.
			bool isDeny = (CheckState)dgPrivilegesView.EditingValue == CheckState.Checked;
			row[dgPrivilegesView.FocusedColumn.FieldName] = dgPrivilegesView.EditingValue;

			ISqlPrivilege rights = (ISqlPrivilege)row[columnPrivilegeObjectIndex];
			row[columnImageIndex] = 0;

			// Denying clears both Grant and grant option. Clearing Deny leaves the row's other
			// boxes as they are and sets the state to None.
			if (isDeny)
			{
				row[columnGrantOptionIndex] = CheckState.Unchecked;
				row[columnGrantIndex] = CheckState.Unchecked;
				row[columnDenyIndex] = CheckState.Checked;
				rights.State = SqlPrivilegeState.Denied;
				row.AcceptChanges();
			}
			else
				rights.State = SqlPrivilegeState.None;

			WasChanged = true;
		}

		private void checkEditGrant_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Data.DataRow row = dgPrivilegesView.GetDataRow(dgPrivilegesView.FocusedRowHandle);
			bool isGranted = (CheckState)dgPrivilegesView.EditingValue == CheckState.Checked;
			row[dgPrivilegesView.FocusedColumn.FieldName] = dgPrivilegesView.EditingValue;
				
			ISqlPrivilege rights = (ISqlPrivilege)row[columnPrivilegeObjectIndex];
			row[columnImageIndex] = 0;
			// Granting clears Deny. Revoking also clears grant option, because it cannot stand
			// without the grant.
			if (isGranted)
			{
				row[columnDenyIndex] = CheckState.Unchecked;
				row[columnGrantIndex] = CheckState.Checked;
				rights.State = SqlPrivilegeState.Granted;
			}
			else
			{
				row[columnGrantOptionIndex] = CheckState.Unchecked;
				rights.State = SqlPrivilegeState.None;
			}
			
			row.AcceptChanges();
			WasChanged = true;
		}


		private void miDenyAll_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Every unchecked entry in the available list is checked first, then each existing row
			// is switched to Denied with Grant and grant option cleared.
			foreach(CheckedListBoxItem row in clbAvailablePrivileges.Items)
				if (row.CheckState == CheckState.Unchecked)
					row.CheckState = CheckState.Checked;

			// Checking Deny for all available privileges
			foreach (System.Data.DataRow row in dtPrivileges.Rows)
			{
				// Deleted rows throw when their fields are written, so they are skipped.
				if (row.RowState == System.Data.DataRowState.Deleted)
					continue;

				row[columnDenyIndex] = CheckState.Checked;
				row[columnGrantOptionIndex] = CheckState.Unchecked;
				row[columnGrantIndex] = CheckState.Unchecked;
				((ISqlPrivilege)row[columnPrivilegeObjectIndex]).State = SqlPrivilegeState.Denied;
				row.AcceptChanges();
			}
			WasChanged = true;
		}
		
		#endregion

		#region VS Designer generated code
		
		/// <summary>
		/// Deny is appended as the last table column. Grant is inserted at the grant-option
		/// ordinal, pushing grant option and the later columns one place right.
		/// </summary>
		private void InitializeComponent()
		{
			this.dtPrivileges.BeginInit();
			this.SuspendLayout();
			// 
			// lbUsers
			// 
			this.lbUsers.Text = "Objects:";
			// 
			// colDeny
			// 
			this.colDeny = new System.Data.DataColumn();
			this.dtPrivileges.Columns.Add(this.colDeny);
			this.colDeny.DataType = typeof(System.Windows.Forms.CheckState);
			// 
			// checkEditDeny
			// 
			this.checkEditDeny.CheckedChanged += new System.EventHandler(this.checkEditDeny_CheckedChanged);
			this.checkEditDeny.QueryCheckStateByValue += new DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler(QueryCheckStateByValue);
			this.checkEditDeny.QueryValueByCheckState += new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler(QueryValueByCheckState);
			// 
			// colDeny
			// 
			this.colDeny.ColumnName = "Deny";
			// 
			// colGrant
			// 
			this.colGrant = new System.Data.DataColumn();
			this.dtPrivileges.Columns.Add(this.colGrant);
			this.colGrant.DataType = typeof(System.Windows.Forms.CheckState);
			this.colGrant.SetOrdinal(columnGrantOptionIndex);
			// 
			// checkEditGrant
			// 
			this.checkEditGrant.CheckedChanged += new System.EventHandler(this.checkEditGrant_CheckedChanged);
			this.checkEditGrant.QueryCheckStateByValue += new DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler(QueryCheckStateByValue);
			this.checkEditGrant.QueryValueByCheckState += new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler(QueryValueByCheckState);
			// 
			// colGrant
			// 
			this.colGrant.ColumnName = "Grant";
			// 
			// miDenyAll
			// 
			this.miDenyAll.ImageIndex = ServiceManager.Images.GetImageIndex(831);
			this.miDenyAll.Id = -1;
			this.miDenyAll.Name = "miDenyAll";
			this.miDenyAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDenyAll_ItemClick);
			this.miDenyAll.Caption = "&Deny All Privileges";
			// 
			// SqlObjectPrivilegeEditorPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			
			this.Name = "SqlObjectPrivilegeEditorPage";
			this.dtPrivileges.EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Replaces the designer captions and column names with resource strings. It must follow
		/// InitializeComponent, which creates colDeny and colGrant.
		/// </summary>
		void InitializeLocalization()
		{
			this.miDenyAll.Caption = Devart.SytaTor.SqlServer.SqlObjectEditorsRes.SqlObjectPrivilegeEditorPage_miDenyAll_Caption;
			this.colDeny.ColumnName = Devart.SytaTor.SqlServer.SqlObjectEditorsRes.SqlObjectPrivilegeEditorPage_colDeny_ColumnName;
			this.colGrant.ColumnName = Devart.SytaTor.SqlServer.SqlObjectEditorsRes.SqlObjectPrivilegeEditorPage_colGrant_ColumnName;
			this.lbUsers.Text = Devart.SytaTor.SqlServer.SqlObjectEditorsRes.SqlObjectPrivilegeEditorPage_lbUsers_Text;
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Devart.Shell.Controls;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbEditors;
using DevExpress.XtraGrid.Columns;
using Devart.Shell;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Base of the pages of server or database wide permissions: one row per permission the
	/// server knows (allPrivileges): its name, then check boxes over the principal's privileges
	/// (GetPrivilegeRow gives them, by default Grant and With Grant Option). Checking a box
	/// changes the principal's privileges and marks the page changed.
	/// </summary>
	public class DbPrivilegeEditorPage : SecurityEditorPage
	{
		protected DataTable dtPrivileges;
		protected CustomGridControl dgPrivileges;
		protected CheckColumnGridView dgPrivilegesView;
		private readonly RepositoryItemICheckableEdit checkEdit = new RepositoryItemICheckableEdit();

		/// <summary>
		/// The privileges of the edited principal.
		/// </summary>
		protected PrivilegeCollection privileges;

		/// <summary>
		/// The names of the permissions shown, one row each.
		/// </summary>
		protected IList<string> allPrivileges;

		public DbPrivilegeEditorPage()
		{
			dtPrivileges = new DataTable("Privileges");
			dtPrivileges.Columns.Add(new DataColumn("Name", typeof(string)) { Caption = GlossaryRes.Name });
			dtPrivileges.Columns.Add(new DataColumn("Grant", typeof(ICheckable)));
			dtPrivileges.Columns.Add(new DataColumn("WithGrant", typeof(ICheckable)));
			dgPrivileges = new CustomGridControl { Name = "dgPrivileges", Dock = DockStyle.Fill };
			dgPrivilegesView = new CheckColumnGridView { Name = "dgPrivilegesView" };
			dgPrivileges.MainView = dgPrivilegesView;
			dgPrivilegesView.OptionsBehavior.Editable = true;
			checkEdit.EditValueChanged += CheckEdit_EditValueChanged;
			Controls.Add(dgPrivileges);
		}

		protected override void LoadToControlsInternal(DbObject localObject)
		{
			base.LoadToControlsInternal(localObject);
			IDbPrincipal principal = localObject as IDbPrincipal;
			privileges = principal != null ? principal.SystemPrivileges : new PrivilegeCollection();
			bool multipleObjCase = localObject is DbPrincipalGroup;
			dtPrivileges.Rows.Clear();
			foreach (string name in allPrivileges ?? new List<string>())
			{
				dtPrivileges.Rows.Add(GetPrivilegeRow(CreatePrivilege(name), multipleObjCase));
			}
			dgPrivileges.DataSource = dtPrivileges;
			dgPrivilegesView.PopulateColumns();
			InitGrid();
		}

		/// <summary>
		/// Sets the columns up: the name read-only, the check columns editable.
		/// </summary>
		protected virtual void InitGrid()
		{
			for (int i = 0; i < dgPrivilegesView.Columns.Count; i++)
			{
				GridColumn column = dgPrivilegesView.Columns[i];
				column.Caption = dtPrivileges.Columns[i].Caption;
				if (i == 0)
				{
					column.OptionsColumn.AllowEdit = false;
				}
				else
				{
					column.ColumnEdit = checkEdit;
					column.OptionsColumn.AllowEdit = true;
					column.Width = 82;
				}
			}
			if (dgPrivilegesView.Columns.Count > 2)
			{
				dgPrivilegesView.Columns[1].Caption = "Grant";
				dgPrivilegesView.Columns[2].Caption = DbEditorsSR.WithGrantOption;
				dgPrivilegesView.AddCheckColumn(dgPrivilegesView.Columns[1]);
			}
		}

		/// <summary>
		/// The row of a permission: its name, the Grant box, the With Grant Option box.
		/// </summary>
		protected virtual object[] GetPrivilegeRow(PrivilegeView privilegeView, bool multipleObjCase)
		{
			return new object[] { privilegeView.Privilege.Name, privilegeView, new PrivilegeAdminView(privilegeView.Privilege, privileges, privilegeView) };
		}

		/// <summary>
		/// The view of the permission: the principal's privilege of that name, or a new one.
		/// </summary>
		protected virtual PrivilegeView CreatePrivilege(string name)
		{
			int index = privileges.IndexOf(name);
			return new PrivilegeView(index < 0 ? new Privilege(name, null, null) : privileges[index], privileges);
		}

		private void CheckEdit_EditValueChanged(object sender, EventArgs e)
		{
			if (!Loading)
			{
				WasChanged = true;
				dgPrivileges.Invalidate();
			}
		}
	}
}

/*
 * Shows a SQL Server role's name and lets its owner be chosen from the users and roles of the
 * role's database. Loading fetches that database's security through the SQL provider's security
 * manager. It fills the owner list and preselects "dbo" for a new role without a principal. System
 * roles are shown read-only. Picking an owner writes it to the role's PrincipalName.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Security.Privileges;
using Devart.SytaTor.DbObjects;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.Shell;


namespace Devart.SytaTor.Security.SqlServer
{
	public class SqlRoleEditorGeneralPage : DbUserEditorPage
	{
		private SqlSecurity _sqlSecurity;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private DevExpress.XtraEditors.LabelControl lbRoleOwner;
		private DevExpress.XtraEditors.ComboBoxEdit cbRoleOwner;
		private System.ComponentModel.IContainer components = null;

		public SqlRoleEditorGeneralPage()
		{
			InitializeComponent();

			InitializeLocalization();
		}

		protected override void LoadToControlsInternal(DbObject localObject)
		{
			base.LoadToControlsInternal(localObject);

			SqlRole role = localObject as SqlRole;
			if (role == null) return;
			// The security object is resolved from the SQL provider's container for this role's
			// connection.
			_sqlSecurity = (SqlSecurity)ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(localObject.ConnectionSupport);

			edPrivilegeGroupName.Enabled = true;
			edPrivilegeGroupName.Text = role.Name;

			SqlDatabaseSecurity dbSecurity = null;

			// Errors while fetching database security are shown to the user, and loading then
			// stops with an empty owner list.
			try
			{
				ServiceManager.Wait.Start();
				dbSecurity = _sqlSecurity.GetDbSecurity(role.Owner);
			}
			catch (System.Exception ex)
			{
				ServiceManager.Messages.ShowError(this, ex);
			}
			finally
			{
				ServiceManager.Wait.Stop();
			}

			if (dbSecurity == null) return;

			List<string> principalsList = new List<string>();
			// Users are described on demand when not yet filled, and roles are enumerated as they
			// are.
			if (!dbSecurity.Users.Filled)
				dbSecurity.DescribeUsers();
			foreach (IDbObject user in dbSecurity.Users)
				principalsList.Add(user.Name);

			foreach (IDbObject role1 in dbSecurity.Roles)
				principalsList.Add(role1.Name);

			this.cbRoleOwner.Properties.Items.Clear();
			this.cbRoleOwner.Properties.Items.AddRange(principalsList);

			// A role not yet created with no principal defaults to "dbo".
			if (role.IsNotCreated && string.IsNullOrEmpty(role.PrincipalName))
			{
				cbRoleOwner.SelectedItem = "dbo";
			}
			else
				cbRoleOwner.SelectedItem = role.PrincipalName;

			SetEditable(role.IsSystem);
		}

		private void SetEditable(bool isSystem)
		{
			lbName.Enabled = edPrivilegeGroupName.Enabled = cbRoleOwner.Enabled = lbRoleOwner.Enabled = !isSystem;
		}

		private void cbRoleOwner_EditValueChanged(object sender, EventArgs e)
		{
			SqlRole role = (SqlRole)LocalObject;
			// PrincipalName is updated even while loading, but only a user's change marks the page
			// as changed.
			role.PrincipalName = (string)cbRoleOwner.SelectedItem;

			if (Loading)
				return;

			WasChanged = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.lbRoleOwner = new DevExpress.XtraEditors.LabelControl();
			this.cbRoleOwner = new DevExpress.XtraEditors.ComboBoxEdit();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.components = new System.ComponentModel.Container();
			((System.ComponentModel.ISupportInitialize)(this.edPrivilegeGroupName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRoleOwner.Properties)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbName
			// 
			this.lbName.Margin = new System.Windows.Forms.Padding(4);
			this.lbName.Text = "&Role name:";
			this.lbName.TabIndex = 0;
			// 
			// edPrivilegeGroupName
			// 
			this.edPrivilegeGroupName.Margin = new System.Windows.Forms.Padding(4);
			this.edPrivilegeGroupName.Size = new System.Drawing.Size(350, 20);
			this.edPrivilegeGroupName.TabIndex = 1;
			// 
			// lbRoleOwner
			// 
			this.lbRoleOwner.Margin = new System.Windows.Forms.Padding(4);
			this.lbRoleOwner.Name = "lbRoleOwner";
			this.lbRoleOwner.Size = new System.Drawing.Size(47, 13);
			this.lbRoleOwner.Text = "&Owner:";
			this.lbRoleOwner.TabIndex = 2;
			// 
			// cbRoleOwner
			// 
			this.cbRoleOwner.Margin = new System.Windows.Forms.Padding(4);
			this.cbRoleOwner.Name = "cbRoleOwner";
			this.cbRoleOwner.Size = new System.Drawing.Size(350, 20);
			this.cbRoleOwner.TabIndex = 3;
			this.cbRoleOwner.Text = "";
			this.cbRoleOwner.EditValueChanged += new System.EventHandler(this.cbRoleOwner_EditValueChanged);
			this.cbRoleOwner.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cbRoleOwner.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.cbRoleOwner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbRoleOwner.Properties.NullText = string.Empty;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.lbName, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.edPrivilegeGroupName, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.lbRoleOwner, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.cbRoleOwner, 1, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(8);
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(100, 320);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// SqlRoleEditorGeneralPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "SqlUserEditorGeneralPage";
			((System.ComponentModel.ISupportInitialize)(this.edPrivilegeGroupName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRoleOwner.Properties)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private void InitializeLocalization()
		{
			this.lbName.Text = Devart.SytaTor.SqlServer.SqlObjectEditorsRes.SqlRoleEditorGeneralPage_lbName_Text;
			this.lbRoleOwner.Text = Devart.SytaTor.SqlServer.SqlObjectEditorsRes.SqlRoleEditorGeneralPage_lbRoleOwner_Text;
		}
	}
}

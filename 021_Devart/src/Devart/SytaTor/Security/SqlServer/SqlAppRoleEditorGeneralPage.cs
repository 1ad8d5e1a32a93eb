/*
 * General page of the application role editor. Loading fills in the name and fills the
 * default-schema list with the schema names the security object gives for the role's Owner. It
 * then shows the role's default schema and disables the fields of a system role. Typing a schema
 * writes it back to the edited role.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.Sql;
using Devart.Shell;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Security.SqlServer
{
	/// <summary>
	/// General page of an application role: its name, password and default schema.
	/// </summary>
	public class SqlAppRoleEditorGeneralPage : DbUserEditorPage
	{
		private TableLayoutPanel tableLayoutPanel;
		private LabelControl lbDefaultSchema;
		private ComboBoxEdit cbDefaultSchema;

		public SqlAppRoleEditorGeneralPage()
		{
			InitializeComponent();
		}

		protected override void LoadToControlsInternal(DbObject localObject)
		{
			base.LoadToControlsInternal(localObject);

			SqlRole role = localObject as SqlRole;
			if (role == null) return;

			edPrivilegeGroupName.Text = role.Name;
			// Cleared first so that reloading the page does not duplicate names.
			cbDefaultSchema.Properties.Items.Clear();
			SqlDatabaseSecurity dbSecurity = null;
			try
			{
				// The wait indicator stops in finally, including when getting the security data
				// throws.
				ServiceManager.Wait.Start();
				SqlSecurity security = (SqlSecurity)ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(localObject.ConnectionSupport);
				dbSecurity = security.GetDbSecurity(role.Owner);
			}
			catch (Exception ex)
			{
				// After an error the schema list stays empty, but the rest of the role still
				// loads.
				ServiceManager.Messages.ShowError(this, ex);
			}
			finally
			{
				ServiceManager.Wait.Stop();
			}
			if (dbSecurity != null)
			{
				foreach (string schemaName in dbSecurity.SchemaNames)
					cbDefaultSchema.Properties.Items.Add(schemaName);
			}
			// Set after the list is filled, so a schema missing from the list is still shown as
			// text.
			cbDefaultSchema.Text = role.DefaultSchema;
			lbName.Enabled = edPrivilegeGroupName.Enabled = cbDefaultSchema.Enabled = lbDefaultSchema.Enabled = !role.IsSystem;
		}

		private void cbDefaultSchema_TextChanged(object sender, EventArgs e)
		{
			// Also raised when loading assigns the text, not only when the user edits it.
			SetPropertyByAction(() => ((SqlRole)LocalObject).DefaultSchema = cbDefaultSchema.Text);
		}

		/// <summary>
		/// Lays out a two-column table with rows for name, password, confirmation and default
		/// schema, placing the base page's controls in it.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel = new TableLayoutPanel();
			lbDefaultSchema = new LabelControl();
			cbDefaultSchema = new ComboBoxEdit();
			SuspendLayout();
			tableLayoutPanel.ColumnCount = 2;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel.Dock = DockStyle.Top;
			tableLayoutPanel.AutoSize = true;
			tableLayoutPanel.Name = "tableLayoutPanel";
			lbName.Margin = new Padding(4);
			edPrivilegeGroupName.Margin = new Padding(4);
			edPrivilegeGroupName.Size = new System.Drawing.Size(350, 20);
			lbPassword.Margin = new Padding(4);
			edPassword.Margin = new Padding(4);
			edPassword.Size = new System.Drawing.Size(350, 20);
			lbConfirmPassword.Margin = new Padding(4);
			edConfirmPassword.Margin = new Padding(4);
			edConfirmPassword.Size = new System.Drawing.Size(350, 20);
			lbDefaultSchema.Margin = new Padding(4);
			lbDefaultSchema.Name = "lbDefaultSchema";
			lbDefaultSchema.Text = "Default schema:";
			cbDefaultSchema.Margin = new Padding(4);
			cbDefaultSchema.Name = "cbDefaultSchema";
			cbDefaultSchema.Size = new System.Drawing.Size(350, 20);
			cbDefaultSchema.TextChanged += cbDefaultSchema_TextChanged;
			tableLayoutPanel.Controls.Add(lbName, 0, 0);
			tableLayoutPanel.Controls.Add(edPrivilegeGroupName, 1, 0);
			tableLayoutPanel.Controls.Add(lbPassword, 0, 1);
			tableLayoutPanel.Controls.Add(edPassword, 1, 1);
			tableLayoutPanel.Controls.Add(lbConfirmPassword, 0, 2);
			tableLayoutPanel.Controls.Add(edConfirmPassword, 1, 2);
			tableLayoutPanel.Controls.Add(lbDefaultSchema, 0, 3);
			tableLayoutPanel.Controls.Add(cbDefaultSchema, 1, 3);
			Controls.Add(tableLayoutPanel);
			Name = "SqlAppRoleEditorGeneralPage";
			ResumeLayout(false);
		}
	}
}

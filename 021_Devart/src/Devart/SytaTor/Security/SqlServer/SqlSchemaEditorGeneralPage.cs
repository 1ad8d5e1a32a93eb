/*
 * Edits a SQL Server schema's name and owner, with the database name shown read-only. On load, it
 * fetches the database's security under a wait indicator. It then makes sure users, roles and
 * application roles are described and fills the owner list with all of their names, sorted.
 * Selecting an owner writes it to the schema's PrincipalName, but sets WasChanged only once
 * loading has finished.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.Security.SqlServer
{
    internal class SqlSchemaEditorGeneralPage : DbUserEditorPage
    {
        private TableLayoutPanel tableLayoutPanel;

        private LabelControl lbDatabase;
        private LabelControl lbOwner;
        private TextEdit edDatabase;
        private ComboBoxEdit cbOwner;

        private SqlSecurity FSecurity;

        public SqlSchemaEditorGeneralPage()
        {
            InitializeComponent();
            InitializeLocalization();
        }

        protected override void LoadToControlsInternal(DbObject a) //-V3119
        {
            base.LoadToControlsInternal(a);

            // Objects other than schemas get only the base page load.
            if (!(a is SqlSchema schema))
                return;

            edPrivilegeGroupName.Text = schema.Name;
            edDatabase.Text = schema.Database.Name;

            FSecurity = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(a.ConnectionSupport);

            SqlDatabaseSecurity security = null;

            // Any error is shown and security stays null, so the owner list is left unfilled. The
            // finally block stops the wait indicator on both paths.
            try
            {
                ServiceManager.Wait.Start();
                security = FSecurity.GetDbSecurity(schema.Database.Name);
            }
            catch (Exception ex)
            {
                ServiceManager.Messages.ShowError(this, ex);
            }
            finally
            {
                ServiceManager.Wait.Stop();
            }

            if (security == null)
                return;

            var items = new List<string>();

            // Each list is described only if it is not already filled, which avoids querying it
            // again.
            if (!security.Users.Filled)
                security.DescribeUsers();

            if (!security.Roles.Filled)
                security.DescribeRoles();

            if (!security.ApplicationRoles.Filled)
                security.DescribeAppRoles();

            foreach (IDbObject user in security.Users)
                items.Add(user.Name);

            foreach (IDbObject role in security.Roles)
                items.Add(role.Name);

            foreach (IDbObject role in security.ApplicationRoles)
                items.Add(role.Name);

            // Users, roles and application roles are merged into one list and sorted together with
            // the default string comparer.
            items.Sort();

            cbOwner.Properties.Items.Clear();
            cbOwner.Properties.Items.AddRange(items);

            // A new schema with no owner defaults to "dbo". Setting SelectedItem raises
            // cbOwner_EditValueChanged, which writes the choice back to PrincipalName.
            if (schema.IsNotCreated && string.IsNullOrEmpty(schema.PrincipalName))
                cbOwner.SelectedItem = "dbo";
            else
                cbOwner.SelectedItem = schema.PrincipalName;

            EnableControls((int)a.ObjectState != 0);
        }

        /// <summary>
        /// The flag is inverted: passing true disables the name field and labels, so any nonzero
        /// ObjectState locks them.
        /// </summary>
        private void EnableControls(bool enable)
        {
            lbName.Enabled = lbDatabase.Enabled = lbOwner.Enabled = edPrivilegeGroupName.Enabled = !enable;
        }

        private void InitializeComponent()
        {
            this.lbDatabase = new LabelControl();
            this.lbOwner = new LabelControl();
            this.edDatabase = new TextEdit();
            this.cbOwner = new ComboBoxEdit();
            this.tableLayoutPanel = new TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cbOwner.Properties)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.Margin = new System.Windows.Forms.Padding(4);
            this.lbName.TabIndex = 0;
            // 
            // edPrivilegeGroupName
            // 
            this.edPrivilegeGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.edPrivilegeGroupName.Size = new System.Drawing.Size(350, 20);
            this.edPrivilegeGroupName.TabIndex = 1;
            // 
            // lbDatabase
            // 
            this.lbDatabase.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lbDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.lbDatabase.Name = "lbDatabase";
            this.lbDatabase.Text = "&Database:";
            this.lbDatabase.TabIndex = 2;
            // 
            // edDatabase
            // 
            this.edDatabase.Enabled = false;
            this.edDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.edDatabase.Name = "edDatabase";
            this.edDatabase.Size = new System.Drawing.Size(350, 20);
            this.edDatabase.TabIndex = 3;
            // 
            // lbOwner
            // 
            this.lbOwner.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lbOwner.Margin = new System.Windows.Forms.Padding(4);
            this.lbOwner.Name = "lbOwner";
            this.lbOwner.Text = "&Owner:";
            this.lbOwner.TabIndex = 4;
            // 
            // cbOwner
            // 
            this.cbOwner.Margin = new System.Windows.Forms.Padding(4);
            this.cbOwner.Name = "cbOwner";
            this.cbOwner.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbOwner.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.cbOwner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbOwner.Properties.NullText = string.Empty;
            this.cbOwner.Size = new System.Drawing.Size(350, 20);
            this.cbOwner.TabIndex = 5;
            this.cbOwner.EditValueChanged += new System.EventHandler(this.cbOwner_EditValueChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.lbName, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.edPrivilegeGroupName, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lbDatabase, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.edDatabase, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lbOwner, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.cbOwner, 1, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(100, 320);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // SqlSchemaEditorGeneralPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SqlSchemaEditorGeneralPage";
            ((System.ComponentModel.ISupportInitialize)(this.cbOwner.Properties)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void InitializeLocalization()
        {
            lbDatabase.Text = SqlObjectEditorsRes.SqlSchemaEditorGeneralPage_lbDatabase_Text;
            lbOwner.Text = SqlObjectEditorsRes.SqlSchemaEditorGeneralPage_lbOwner_Text;
        }

        private void cbOwner_EditValueChanged(object sender, EventArgs e)
        {
            var schema = (SqlSchema)LocalObject;

            // PrincipalName is updated even while loading; only WasChanged waits for loading to
            // finish.
            schema.PrincipalName = (string)cbOwner.SelectedItem;

            if (Loading)
                return;

            WasChanged = true;
        }

    }
}

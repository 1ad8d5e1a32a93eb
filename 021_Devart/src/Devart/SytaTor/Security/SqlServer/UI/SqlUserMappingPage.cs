/*
 * Edits, for one server login, which databases it maps to a user in, that user's name and default
 * schema, and the user's database role membership. Loading fills a four-column DataTable bound to
 * a DevExpress grid, one row per database in the security model. It also stores each mapped user
 * with its role map in initialLoginData, keyed by database name. Grid editors and the nested role
 * page write back through SetValueForCurrentRow, which updates that dictionary and sets
 * WasChanged. GetAlterScript pairs the edited state with the mappings read again from the security
 * model and asks the comparison service for a script per database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Timers;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Security.SqlServer;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Common.Utils;
using Devart.Windows.Forms;
using Devart.SytaTor.SqlServer;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.Security.SqlServer.UI
{
	/// <summary>
	/// Grid rows are read by column index in several methods (0 check, 1 database, 2 user, 3
	/// schema), so the DataTable column order must not change.
	/// </summary>
	class SqlUserMappingPage : SecurityEditorPage
	{
		/// <summary>
		/// Delays reloading the role list until row selection has settled; created in the
		/// constructor with a 300 ms interval.
		/// </summary>
		private System.Timers.Timer timer;
		private DTableLayoutPanel tlpContents;
		private Devart.Windows.Forms.XtraEditors.DLabelControl lbUsers;
		private Devart.Windows.Forms.XtraEditors.DLabelControl lbRoleMembership;
		private CustomGridControl userMappingGridControl;
		private GridView userMappingGridView;
		/// <summary>
		/// Repository editors shared by every row of a column; their change events are wired in the
		/// constructor and all lead to SetValueForCurrentRow.
		/// </summary>
		RepositoryItemCheckEdit itemCheckEdit = new RepositoryItemCheckEdit();
		RepositoryItemComboBox itemComboSchemaEdit = new RepositoryItemComboBox();
		RepositoryItemTextEdit itemTextUserEdit = new RepositoryItemTextEdit();
		private System.Data.DataColumn checkColumn;
		private System.Data.DataColumn databaseColumn;
		private System.Data.DataColumn userColumn;
		private System.Data.DataColumn schemaColumn;
		private System.Data.DataTable mappingUserSchemaTable;
		private SqlUserRoleMembershipPage roleMemebership;
		/// <summary>
		/// The edited mapping state: a database name is a key while its row is checked, and each
		/// Roles map is keyed by the user name.
		/// </summary>
		Dictionary<string, AssociatedUser> initialLoginData = new Dictionary<string, AssociatedUser>();
		SqlSecurity sqlObjectSecurity = null;
		private System.ComponentModel.IContainer components = null;

		#region ctor

		public SqlUserMappingPage()
		{
			// Must exist before InitializeComponent, which suspends its layout and adds it to
			// tlpContents.
			this.roleMemebership = new SqlUserRoleMembershipPage();
			InitializeComponent();
			InitializeResources();
			// The columns were already added to the table in InitializeComponent, so renaming them
			// here also renames the table columns; SetValueForCurrentRow picks its branch by
			// comparing against these names.
			checkColumn.ColumnName = "checkColumn";
			databaseColumn.ColumnName = "databaseColumn";
			userColumn.ColumnName = "userColumn";
			schemaColumn.ColumnName = "schemaColumn";
			itemCheckEdit.CheckedChanged += checkColumn_GridColumnEditChanged;
			itemTextUserEdit.EditValueChanged += userColumn_GridColumnEditChanged;
			itemComboSchemaEdit.EditValueChanged += itemComboSchemaEdit_GridColumnEditChanged;
			itemComboSchemaEdit.QueryPopUp += itemComboSchemaEdit_QueryPopUp;
			roleMemebership.DbObjectChanged += roleMemebership_DbObjectChanged;
			// No SynchronizingObject is set, so Elapsed runs on a thread-pool thread; the handler
			// therefore marshals to the UI thread with Invoke.
			timer = new System.Timers.Timer(300);
			timer.Elapsed += UserMappingGridView_FocusedRowChanged_Elapsed;
		} 

		#endregion

		#region Properties

		public override string Id
		{
			get { return "UserMapping"; }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Rebuilds the grid and initialLoginData from the security model, discarding any unsaved
		/// edits, then restores the previous row selection.
		/// </summary>
		protected override void LoadToControlsInternal(DbObject localObject)
		{
			// SetValueForCurrentRow returns early while Loading is set, so grid events raised by
			// the refill do not alter initialLoginData.
			this.BeginLoading();
			base.LoadToControlsInternal(localObject);
			// Resolved on every load, so GetDbSecurity and GetAlterScript work against the model
			// for this object's connection.
			this.sqlObjectSecurity = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().
			  GetSecurityObject(localObject.ConnectionSupport);
			
			try
			{
                ServiceManager.Wait.Start();
                // Captured before the table is cleared because clearing and rebinding lose the
                // grid selection.
                int[] previousSelectedRows = userMappingGridView.GetSelectedRows();
                mappingUserSchemaTable.Clear();
                initialLoginData.Clear();
                foreach (SqlDatabaseSecurity databaseSecurity in sqlObjectSecurity.DatabaseSecurity)
					{
						// Null when the login has no user in this database; the row then stays
						// unchecked.
						DbObject mappingUser = this.sqlObjectSecurity.ServerSecurity.GetUserMappedToLogin(localObject, databaseSecurity.Name);
						object[] values = new object[4];

						// For an unmapped database values[2] and values[3] stay null, and the
						// ItemArray setter stores the column defaults (empty strings) instead, so
						// later string casts on these cells succeed.
						values[0] = mappingUser != null;
						values[1] = databaseSecurity.Name;
						if (mappingUser != null)
						{
							values[2] = mappingUser.Name;
							values[3] = (mappingUser as SqlUser).DefaultSchema;
							var dictionary = new Dictionary<string, IList<string>>();
							dictionary[mappingUser.Name] = SqlSecurityUtils.GetRolesByUser(databaseSecurity, mappingUser.Name);
							// Later grid edits change this stored user, and
							// GetModifiedChangedObjects compares it with the user that
							// GetInitialUsers reads from the model again.
							initialLoginData.Add(databaseSecurity.Name, new AssociatedUser(mappingUser.Clone() as SqlUser, dictionary));
						}
						var row = this.mappingUserSchemaTable.NewRow();
						row.ItemArray = values;
						this.mappingUserSchemaTable.Rows.Add(row);
					}
					// Marks the freshly loaded rows as unchanged.
					this.mappingUserSchemaTable.AcceptChanges();
					GridControlBindComponent();
					for (int i = 0; i < previousSelectedRows.Length; i++)
					{
						// A handle is restored only if the reloaded grid still has that many rows.
						if (userMappingGridView.RowCount > previousSelectedRows[i])
						{
							userMappingGridView.FocusedRowHandle = previousSelectedRows[i];
							userMappingGridView.SelectRow(previousSelectedRows[i]);
						}
					}
			}
			catch (Exception ex)
			{
				ServiceManager.Messages.ShowError(this, ex);
			}
			finally
			{
				this.EndLoading();
                ServiceManager.Wait.Stop();
			}
		}

		/// <summary>
		/// Generates alter script implying modifications of target database logins objects
		/// </summary>
		/// <param name="script">Output, alter script building string builder</param>
		/// <param name="options">Alter script generation options</param>
		public void GetAlterScript(System.Text.StringBuilder script, ISchemaComparisonOptions options)
		{
			// These empty dictionaries are replaced by the out parameters of the next call.
			IDictionary<string, IList<IDbObject>> initial = new Dictionary<string, IList<IDbObject>>();
			IDictionary<string, IList<IDbObject>> modified = new Dictionary<string, IList<IDbObject>>();
			this.GetModifiedChangedObjects(out initial, out modified);

			IComparisonService comparisonService = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IComparisonService>();
			IComparisonServiceParameters parameters = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IComparisonServiceParameters>();
			parameters.Options = options;

			foreach (KeyValuePair<string, IList<IDbObject>> item in modified)
			{
				IList<IDbObject> changedObjects = item.Value;
				IList<IDbObject> initialObjects;
				// Removing the matched key leaves in initial only databases that have a mapping on
				// the server but no entry in the edited state.
				if (initial.TryGetValue(item.Key, out initialObjects))
				{
					initial.Remove(item.Key);
				}
				// Edited objects are the source and server-side objects the target; initialObjects
				// stays null when the database had no mapped user on the server.
				parameters.Source = changedObjects;
				parameters.Target = initialObjects;
				string scriptText = comparisonService.GetAlterScript(parameters);
				if (!string.IsNullOrEmpty(scriptText))
				{
					if (script.Length > 0)
						script.AppendLine().AppendLine();
					script.Append(scriptText);
				}
			}

			// Example: server maps the login in A and B, and the grid keeps A checked but unchecks
			// B. The first loop scripts A against A and removes it, so this loop scripts B with a
			// null source.
			foreach (KeyValuePair<string, IList<IDbObject>> item in initial)
			{
				if (script.Length > 0)
				{
					script.AppendLine().AppendLine();
				}
				parameters.Source = null;
				parameters.Target = item.Value;
				script.Append(comparisonService.GetAlterScript(parameters));
			}
		}

		/// <summary>
		/// Reads the current mappings from the security model, keyed by database name, with each
		/// user's roles keyed by user name; this is the baseline the edits are compared with.
		/// </summary>
		private Dictionary<string, AssociatedUser> GetInitialUsers()
		{
			Dictionary<string, AssociatedUser> result = new Dictionary<string, AssociatedUser>();
			foreach (SqlDatabaseSecurity databaseSecurity in this.sqlObjectSecurity.DatabaseSecurity)
			{
				SqlUser mappingUser = this.sqlObjectSecurity.ServerSecurity.GetUserMappedToLogin(this.LocalObject, databaseSecurity.Name);
				if (mappingUser != null)
				{
					Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>();
					dictionary[mappingUser.Name] = SqlSecurityUtils.GetRolesByUser(databaseSecurity, mappingUser.Name);
					result.Add(databaseSecurity.Name, new AssociatedUser(mappingUser, dictionary));
				}
			}
			return result;
		}

		/// <summary>
		/// Builds per-database object lists: for each edited entry, the changed list holds the
		/// edited user and the initial list holds the server user, if any. Both lists then go to
		/// the role page. Databases mapped only on the server get an initial list alone.
		/// </summary>
		private void GetModifiedChangedObjects(out IDictionary<string, IList<IDbObject>> initial, out IDictionary<string, IList<IDbObject>> modified)
		{
			initial = new Dictionary<string, IList<IDbObject>>();
			modified = new Dictionary<string, IList<IDbObject>>();
			Dictionary<string, AssociatedUser> initialUsers = this.GetInitialUsers();
			// The role page uses this container while building objects in AppendModifiedObjects.
			this.roleMemebership.IocContainer = IocContainer;
			foreach (KeyValuePair<string, AssociatedUser> item in this.initialLoginData)
			{
				List<IDbObject> initList = new List<IDbObject>();
				List<IDbObject> changedList = new List<IDbObject>();
				string key = item.Key;
				AssociatedUser userModel = item.Value;
				// Keeps the stored user tied to the login's current name.
				userModel.User.LoginName = this.LocalObject.Name;
				changedList.Add(userModel.User);
				if (initialUsers.ContainsKey(key))
				{
					initList.Add(initialUsers[key].User);
					// Removed so the loop below sees only databases without an edited entry.
					initialUsers.Remove(key);
				}
				this.roleMemebership.AppendModifiedObjects(initList, changedList, userModel.User, userModel.Roles);
				initial.Add(key, initList);
				modified.Add(key, changedList);
			}
			foreach (KeyValuePair<string, AssociatedUser> item in initialUsers)
			{
				initial.Add(item.Key, new List<IDbObject>());
				initial[item.Key].Add(item.Value.User);
			}
		}

		/// <summary>
		/// Flattens the changed lists of every database into one list; the initial lists are
		/// discarded.
		/// </summary>
		private IList<IDbObject> GetChangedObjects()
		{
			List<IDbObject> result = new List<IDbObject>();
			IDictionary<string, IList<IDbObject>> tempInitial = new Dictionary<string, IList<IDbObject>>();
			IDictionary<string, IList<IDbObject>> tempChanged = new Dictionary<string, IList<IDbObject>>();
			this.GetModifiedChangedObjects(out tempInitial, out tempChanged);
			foreach (var changedChanged in tempChanged.Values) result.AddRange(changedChanged);
			return result;
		}

		/// <summary>
		/// Lays out the label, the grid below it, and the role page below them, filling the
		/// remaining height.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Skips layout until InitializeComponent has created the grid.
			if (this.userMappingGridControl != null)
			{
                var margin = WinUtils.Scale(4);
				this.lbUsers.Location = new Point(margin, margin);
				this.userMappingGridControl.Location = new Point(margin, this.lbUsers.Bottom + WinUtils.Scale(8));
				this.userMappingGridControl.Size = new Size(this.Width - WinUtils.Scale(2) * margin,
					this.Height / WinUtils.Scale(2));
				this.lbRoleMembership.Location = new Point(margin, this.userMappingGridControl.Bottom + margin);
				this.roleMemebership.Location = new Point(margin, this.lbRoleMembership.Bottom + margin);
				this.roleMemebership.Size = new Size(this.Width - WinUtils.Scale(2) * margin,
					this.Height - this.roleMemebership.Top - margin);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds the user stored for a database whose row is checked while initialLoginData has no
		/// entry for it.
		/// </summary>
		private SqlUser CreateMappedUser(string dbName, string userName, string defaultSchema)
		{
			SqlUser user = new SqlUser(IocContainer, userName, dbName, this.LocalObject.ConnectionSupport,
				this.LocalObject.ServerInformation);
			user.LoginName = this.LocalObject.Name;
			user.DefaultSchema = defaultSchema;
			return user;
		}

		/// <summary>
		/// PopulateColumns recreates the grid columns from the table on each load, so every column
		/// setting below is applied again each time.
		/// </summary>
		private void GridControlBindComponent()
		{
			this.userMappingGridControl.DataSource = this.mappingUserSchemaTable;
			this.userMappingGridView.OptionsBehavior.Editable = true;
			this.userMappingGridView.PopulateColumns(this.mappingUserSchemaTable);
			foreach (GridColumn column in this.userMappingGridView.Columns)
			{
				column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
				column.OptionsFilter.AllowFilter = false;
				column.OptionsColumn.AllowMove = false;
			}

			// Example at unit scale with a 350-pixel grid: (350 - 50) / 3 = 100 pixels each for
			// the database, user and schema columns.
			int captionWidth = (this.userMappingGridControl.Width - WinUtils.Scale(50)) / 3;
            
            var checkbox = this.userMappingGridView.Columns[0];
            checkbox.ColumnEdit = this.itemCheckEdit;
			checkbox.OptionsColumn.FixedWidth = true;
			checkbox.OptionsColumn.AllowSize = false;
			checkbox.OptionsColumn.AllowEdit = true;
			checkbox.ToolTip = null;
            checkbox.Width = WinUtils.Scale(25);
			checkbox.OptionsColumn.ShowCaption = false;

            var dbName = this.userMappingGridView.Columns[1];
			dbName.OptionsColumn.AllowFocus = false;
			dbName.OptionsColumn.AllowEdit = false;
			dbName.OptionsColumn.FixedWidth = false;
			dbName.Caption = Shell.GlossaryRes.Database;
			dbName.Width = captionWidth;
			dbName.Visible = true;

            var userName = this.userMappingGridView.Columns[2];
			userName.OptionsColumn.AllowEdit = true;
			userName.ColumnEdit = this.itemTextUserEdit;
			userName.OptionsColumn.FixedWidth = false;
			userName.Caption = Shell.GlossaryRes.User;
			userName.Width = captionWidth;
			userName.Visible = true;

            var schemaName = this.userMappingGridView.Columns[3];
			schemaName.ColumnEdit = this.itemComboSchemaEdit;
			schemaName.OptionsColumn.AllowEdit = true;
			schemaName.OptionsColumn.FixedWidth = false;
			schemaName.Caption = "Default Schema";
			schemaName.Width = captionWidth;
			// The schema column is shown only when the server reports the "SupportsSystemView"
			// property.
			schemaName.Visible = this.LocalObject.ServerInformation.IsPropertySupported("SupportsSystemView"); 
			}

		/// <summary>
		/// Cancels the user and schema editors on unchecked rows; the check column itself stays
		/// editable. This keeps initialLoginData holding an entry whenever SetValueForCurrentRow
		/// handles a user or schema edit.
		/// </summary>
		private void userMappingGridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			//Prevent edit user name if current row isn't checked
			if (this.userMappingGridView.FocusedColumn == null || this.userMappingGridView.FocusedColumn.ColumnEdit == this.itemCheckEdit) return;
			object checkBoxVal = this.userMappingGridView.GetRowCellValue(this.userMappingGridView.FocusedRowHandle,
				this.checkColumn.ColumnName);
			e.Cancel = !(bool)checkBoxVal;
		}

		/// <summary>
		/// Each selection change restarts the full 300 ms countdown, so quick successive clicks
		/// load roles only for the last row.
		/// </summary>
		private void userMappingGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			//Dont load roles list until user click doesnt stop occurring
			if (this.timer.Enabled) this.timer.Stop();
			this.timer.Start();
		}

		/// <summary>
		/// Shows roles from the stored entry when the database is mapped. Otherwise it shows a
		/// placeholder map with userName and no roles, and disables the role page.
		/// </summary>
		private void LoadMembershipList(string userName, string dbName)
		{
			var dataBaseSecurity = this.sqlObjectSecurity.GetDbSecurity(dbName);
			Dictionary<string, IList<string>> mainUserRoleMap = null;
			if (this.initialLoginData.ContainsKey(dbName)) mainUserRoleMap = this.initialLoginData[dbName].Roles;
			else
			{
				mainUserRoleMap = new Dictionary<string, IList<string>>();
				mainUserRoleMap[userName] = new List<string>();
			}
			this.roleMemebership.LoadFromSource(dataBaseSecurity, mainUserRoleMap);
			this.roleMemebership.Enabled = this.initialLoginData.ContainsKey(dbName);
		}

		/// <summary>
		/// Reads the cells before SetValueForCurrentRow adds or removes the entry and clears cells,
		/// then reloads the role page so its enabled state follows the check.
		/// </summary>
		private void checkColumn_GridColumnEditChanged(object sender, EventArgs e)
		{
            var row = this.userMappingGridView.GetDataRow(this.userMappingGridView.FocusedRowHandle);
            var databaseName = (string)row[databaseColumn.ColumnName];
            string userName = (string)row[userColumn.ColumnName];

			bool newValue = ((CheckEdit)sender).Checked;
			SetValueForCurrentRow(this.checkColumn.ColumnName, newValue);
			this.LoadMembershipList(userName, databaseName);

			// Example: checking a database with an empty user cell for login "app" first stores a
			// user with an empty name, then fills the cell and renames the stored user to "app",
			// moving its role list to that key.
			if (!newValue || !string.IsNullOrEmpty(userName)) return;
			row[userColumn.ColumnName] = this.LocalObject.Name;
			
			SetValueForCurrentRow(userColumn.ColumnName, this.LocalObject.Name);
		}

		/// <summary>
		/// Relies on the row being checked, so initialLoginData has an entry for its database.
		/// </summary>
		private void userColumn_GridColumnEditChanged(object sender, EventArgs e)
		{
			SetValueForCurrentRow(this.userColumn.ColumnName, ((TextEdit)sender).EditValue);
		}

		private void itemComboSchemaEdit_GridColumnEditChanged(object sender, EventArgs e)
		{
			SetValueForCurrentRow(this.schemaColumn.ColumnName, ((ComboBoxEdit)sender).EditValue);
		}

		/// <summary>
		/// A null column name selects the branch that replaces the whole role map of the focused
		/// row's database.
		/// </summary>
		private void roleMemebership_DbObjectChanged(object sender, EventArgs e)
		{
			SetValueForCurrentRow(null, this.roleMemebership.UserRolesMap);
		}

		/// <summary>
		/// The combo editor is shared by all rows, so its items are rebuilt from the focused row's
		/// database each time it opens.
		/// </summary>
		private void itemComboSchemaEdit_QueryPopUp(object sender, CancelEventArgs e)
		{
            var row = this.userMappingGridView.GetDataRow(this.userMappingGridView.FocusedRowHandle);
			this.itemComboSchemaEdit.Items.Clear();
            var db = this.sqlObjectSecurity.GetDbSecurity((string) row[this.databaseColumn]);
			if (db == null) return;
			foreach (string name in db.SchemaNames) this.itemComboSchemaEdit.Items.Add(name);
		}

		/// <summary>
		/// Applies one edit of the focused row to initialLoginData; columnName chooses the field,
		/// and null means the value is a complete role map.
		/// </summary>
		private void SetValueForCurrentRow(string columnName, object value)
		{
			if (this.Loading) return;
			var row = this.userMappingGridView.GetDataRow(this.userMappingGridView.FocusedRowHandle);
            var databaseName = (string)row[1];
            AssociatedUser userModel = null;
			if (columnName == this.checkColumn.ColumnName)
			{
				if ((bool)value)
				{
					// An existing entry is kept, so the stored user and its roles are not
					// replaced.
					if (!this.initialLoginData.TryGetValue(databaseName, out userModel))
					{
						var username = (string)row[2];
						var defaultSchema = (string)row[3];
						var newUser = CreateMappedUser(databaseName, username, defaultSchema);
						var dictionary = new Dictionary<string, IList<string>>();
						var database = this.sqlObjectSecurity.GetDbSecurity(databaseName);
						dictionary[newUser.Name] = SqlSecurityUtils.GetRolesByUser(database, newUser.Name);
						this.initialLoginData.Add(databaseName, new AssociatedUser(newUser, dictionary));
					}
				}
				else
				{
					// Unchecking drops the entry and clears the user and schema cells. A
					// server-side user for this database is then scripted with a null source in
					// GetAlterScript.
					this.initialLoginData.Remove(databaseName);
					row[2] = row[3] = string.Empty;
				}
			}
			else if (columnName == this.userColumn.ColumnName)
			{
				// Example: renaming "u1" to "u2" renames the stored user and moves the role list
				// stored under "u1" to the key "u2".
				string oldUserName = this.initialLoginData[databaseName].User.Name;
				this.initialLoginData[databaseName].User.Name = (string)value;
				var userDictionary = this.initialLoginData[databaseName].Roles;
				if (this.initialLoginData[databaseName].Roles != null && userDictionary.ContainsKey(oldUserName))
				{
					var roles = userDictionary[oldUserName];
					this.initialLoginData[databaseName].Roles.Remove(oldUserName);
					this.initialLoginData[databaseName].Roles.Add((string)value, roles);
				}
			}
			else if (columnName == this.schemaColumn.ColumnName) this.initialLoginData[databaseName].User.DefaultSchema = (string)value;
			else
			{
				Dictionary<string, IList<string>> roles = (Dictionary<string, IList<string>>)value;
				this.initialLoginData[databaseName].Roles = roles;
			}

			// Set after every edit.
			this.WasChanged = true;
		}

		/// <summary>
		/// Acts once per countdown; it reads the focused row and loads its role list on the UI
		/// thread, using the login name when the user cell is empty.
		/// </summary>
		void UserMappingGridView_FocusedRowChanged_Elapsed(object sender, ElapsedEventArgs e)
		{
			this.timer.Stop();
			if (this.userMappingGridView.FocusedRowHandle < 0) return;
			var row = this.userMappingGridView.GetDataRow(this.userMappingGridView.FocusedRowHandle);
			if (row == null) return;

            string userName = string.IsNullOrEmpty((string) row[2]) ? this.LocalObject.Name : (string) row[2];
            string currentRowDb = (string)row[1];
            if (InvokeRequired)
				Invoke(new Action(() =>
				{
                    this.LoadMembershipList(userName, currentRowDb);
                }));
			else this.LoadMembershipList(userName, currentRowDb);
		}

        #endregion

        #region UI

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.tlpContents = new Devart.Windows.Forms.DTableLayoutPanel();
			this.lbUsers = new Devart.Windows.Forms.XtraEditors.DLabelControl();
			this.lbRoleMembership = new Devart.Windows.Forms.XtraEditors.DLabelControl();
			this.userMappingGridControl = new Shell.Controls.CustomGridControl();
			this.userMappingGridView = new Shell.Controls.CustomGridView();
			this.checkColumn = new System.Data.DataColumn();
			this.databaseColumn = new System.Data.DataColumn();
			this.userColumn = new System.Data.DataColumn();
			this.schemaColumn = new System.Data.DataColumn();
			this.mappingUserSchemaTable = new System.Data.DataTable();
			((System.ComponentModel.ISupportInitialize)(this.mappingUserSchemaTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userMappingGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userMappingGridView)).BeginInit();
			this.roleMemebership.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpContents
			// 
			this.tlpContents.Name = "tlpContents";
			this.tlpContents.RowCount = 4;
			this.tlpContents.ColumnCount = 1;
			this.tlpContents.Padding = Devart.Windows.Forms.Paddings.DefaultPadding;
			this.tlpContents.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpContents.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpContents.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tlpContents.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpContents.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			// 
			// lbUsers
			// 
			this.lbUsers.Name = "lbUsers";
			this.lbUsers.Text = "Users mapped to this login:";
			this.tlpContents.Controls.Add(this.lbUsers, 0, 0);
			//
			// userMappingGridControl
			//
			this.userMappingGridControl.Location = new System.Drawing.Point(8, 34);
			this.userMappingGridControl.MainView = this.userMappingGridView;
			this.userMappingGridControl.Name = "userMappingGridControl";
			this.userMappingGridControl.Dock = DockStyle.Fill;
			this.userMappingGridControl.TabIndex = 0;
			this.userMappingGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.userMappingGridView});
			this.userMappingGridControl.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			this.tlpContents.Controls.Add(this.userMappingGridControl.StickTop(), 0, 1);
			// 
			// mappingUserSchemaTable
			// 
			this.mappingUserSchemaTable.Columns.AddRange(new System.Data.DataColumn[] {
			this.checkColumn,
			this.databaseColumn,
			this.userColumn,
			this.schemaColumn});

			this.checkColumn.DataType = typeof(bool);
			this.databaseColumn.DataType = typeof(string);
			this.userColumn.DataType = typeof(string);
			this.userColumn.DefaultValue = string.Empty;
			this.schemaColumn.DataType = typeof(string);
			this.schemaColumn.DefaultValue = string.Empty;
			// 
			// userMappingGridView
			// 
			this.userMappingGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

			this.userMappingGridView.GridControl = this.userMappingGridControl;
			this.userMappingGridView.Name = "userMappingGridView";

			this.userMappingGridView.OptionsBehavior.Editable = true;
			this.userMappingGridView.OptionsCustomization.AllowFilter = false;
			this.userMappingGridView.OptionsCustomization.AllowGroup = false;
			this.userMappingGridView.OptionsCustomization.AllowSort = false;
			this.userMappingGridView.OptionsMenu.EnableColumnMenu = false;
			this.userMappingGridView.OptionsMenu.EnableFooterMenu = false;
			this.userMappingGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.userMappingGridView.OptionsNavigation.AutoFocusNewRow = false;
			this.userMappingGridView.OptionsNavigation.UseTabKey = false;
			this.userMappingGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.userMappingGridView.OptionsView.ColumnAutoWidth = true;
			this.userMappingGridView.OptionsView.ShowGroupPanel = false;
			this.userMappingGridView.OptionsView.RowAutoHeight = true;
			this.userMappingGridView.OptionsView.ShowIndicator = false;
			this.userMappingGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;

			this.userMappingGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.userMappingGridView_ShowingEditor);
			this.userMappingGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.userMappingGridView_SelectionChanged);
			// 
			// lbRoleMembership
			// 
			this.lbRoleMembership.Name = "lbRoleMembership";
			this.lbRoleMembership.Text = "Database role membership:";
			this.tlpContents.Controls.Add(this.lbRoleMembership, 0, 2);
			// 
			// roleMemebership
			//
			this.roleMemebership.Name = "roleMemebership";
			this.roleMemebership.Dock = DockStyle.Fill;
			this.roleMemebership.RolesGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.tlpContents.Controls.Add(this.roleMemebership.StickTop(), 0, 3);
			// 
			// SqlLoginEditorUserMappingPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpContents);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Name = "SqlLoginEditorUserMappingPage";
			((System.ComponentModel.ISupportInitialize)(this.mappingUserSchemaTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userMappingGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userMappingGridView)).EndInit();
			this.roleMemebership.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion	
		/// <summary>
		/// Replaces the label texts set in InitializeComponent with resource strings, so it must
		/// run after it.
		/// </summary>
		private void InitializeResources()
		{
			lbUsers.Text = SqlObjectEditorsRes.SqlLoginEditorUserMappingPage_lbUsers_Text;
			lbRoleMembership.Text = SqlObjectEditorsRes.SqlLoginEditorUserMappingPage_lbRoleMembership_Text;
		}		

		/// <summary>
		/// Pairs a mapped user with its role lists keyed by user name; Roles is replaced wholesale
		/// when the role page reports a change.
		/// </summary>
		private class AssociatedUser
		{
			public AssociatedUser(SqlUser user, Dictionary<string, IList<string>> roles)
			{
				User = user;
				Roles = roles;
			}

			public SqlUser User { get; set; }

			public Dictionary<string, IList<string>> Roles { get; set; }
		}
	}
	
	#endregion
}

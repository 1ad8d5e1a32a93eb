/*
 * Builds a read-only grid that summarizes the child object collections of a SQL Server database
 * security object, with one row per collection showing its icon, display name and item count.
 * LoadToControlsInternal locks a connection, loads the collections, fills any that are not yet
 * filled, and releases the lock. It then binds a DataTable to the grid, and InitColumns locks down
 * and sizes the columns. Double-clicking a row asks the owning SqlDatabaseSecurityEditor to select
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using Devart.Shell;
using tNkA;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.SecurityManager.SqlServer 
{

    internal partial class SqlDatabaseSecurityEditorGeneralPage : DbUserEditorPageWithLayout 
	{
        public SqlDatabaseSecurityEditorGeneralPage()
		{
			InitializeComponent();
			RegisterEvents();
		}

        protected override void LoadToControlsInternal(DbObject dbObject) 
		{
			SqlDatabaseSecurity database = dbObject as SqlDatabaseSecurity;
            // Grid redraws are batched while the table is rebuilt, and the finally block runs
            // EndUpdate even if loading throws.
            this.customGridView1.BeginUpdate();
            try {
                DataTable table = new DataTable();
                // Column order matters: the double-click handler reads the name at index 1, and
                // InitColumns pairs view and table columns by index.
                table.Columns.Add(new DataColumn(null, typeof(Image)));
                table.Columns.Add(new DataColumn(Devart.Shell.GlossaryRes.Name, typeof(string)));
                table.Columns.Add(new DataColumn(Devart.SytaTor.DbStringsRes.ObjectsNumber, typeof(int)));

                List<DbObjectCollection> collections = new List<DbObjectCollection>();

                using (IDbCommandExtension command = database.ConnectionSupport.CreateCommand(string.Empty)) {
	                IIocContainer container = ServiceManager.GetContainer(database.ConnectionSupport.Provider);
	                ((IDbCommand)command).Connection = (IDbConnection)database.ConnectionSupport.LockConnection(container.Resolve<LockConnectionContext>(container).SetDatabase(database.Owner).AddLocker("ReadUncommitedConnectionLocker"));
	                try
					{
	                    database.CreateChildren(collections, command, false, SchemaType.Collections, CancellationToken.None);
	                    // Only collections not already Filled are loaded here, so filled
	                    // collections are not read again. Null entries are skipped here and again
	                    // when rows are built.
	                    collections.Where(c => c != null && !c.Filled).ForEach(c => c.CreateChildren(null, command));
	                }
					finally
					{
	                    database.ConnectionSupport.UnlockConnection((IDbConnectionExtension)((IDbCommand)command).Connection);
	                }

	                collections.Where(collection => (collection != null)).ForEach(collection => {
	                    DataRow newRow = table.NewRow();
	                    // The count is read after filling, so an empty collection still gets a row
	                    // showing 0.
	                    newRow.ItemArray = new object[] { ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(collection.ItemType), SkinColors.instance_24), SytaTorUtils.GetStringResourceByType(collection.ItemType, true), collection.Count };
	                    table.Rows.Add(newRow);
	                });

	                this.gridControl1.DataSource = table;
	                this.customGridView1.
	                PopulateColumns(table);
	                // This runs after PopulateColumns so that the view columns exist and line up
	                // one-to-one with the table columns.
	                InitColumns(table);
                    
                }
            }
			finally
			{
				this.customGridView1.EndUpdate();
			}
		}

        private void InitColumns(DataTable table) 
		{
                    	this.customGridView1.OptionsBehavior.Editable = false;
			for (int i = 0; i < this.customGridView1.Columns.Count; i++) {
                DataColumn dc = table.Columns[i];
				this.customGridView1.Columns[i].OptionsColumn.AllowFocus = false;
				this.customGridView1.Columns[i].OptionsColumn.AllowMove = false;
				this.customGridView1.Columns[i].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
				this.customGridView1.Columns[i].OptionsFilter.AllowFilter = false;
				this.customGridView1.Columns[i].OptionsColumn.AllowEdit = false;
                this.customGridView1.Columns[i].OptionsColumn.FixedWidth = false;
				if (dc.DataType == typeof(Image)) 
				{
					this.customGridView1.Columns[i].OptionsColumn.FixedWidth = true;
					this.customGridView1.Columns[i].OptionsColumn.AllowSize = false;
					this.customGridView1.Columns[i].OptionsFilter.AllowFilter = false;
					this.customGridView1.Columns[i].ToolTip = null;
					this.customGridView1.Columns[i].OptionsColumn.ShowCaption = false;
					// The icon column is as wide as the shared image size plus 8 pixels of
					// padding, scaled by WinUtils.Scale.
					this.customGridView1.Columns[i].Width = ServiceManager.Images.ImageSize.Width + Devart.Shell.Common.Utils.WinUtils.Scale(8);
					DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit pictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
					this.customGridView1.Columns[i].ColumnEdit = pictureEdit;
					pictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
				}
				this.customGridView1.
                BestFitColumns();
			}
        }

		private void customGridView1_DoubleClick(object sender, EventArgs e) 
		{
			System.Drawing.Point loc = this.gridControl1.PointToClient(System.Windows.Forms.Cursor.Position);
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = this.customGridView1.
			CalcHitInfo(loc);
			// The focused row is used, and a null result means no data row is focused, so nothing
			// happens.
			DataRow item = this.customGridView1.GetDataRow(this.customGridView1.
			FocusedRowHandle);
			if (item == null)
				return;
			SqlDatabaseSecurityEditor editor = (SqlDatabaseSecurityEditor)base.Editor;
			// Column 1 holds the collection type's display string, so SelectCollection receives
			// that text.
			editor.SelectCollection((string)item[1]);
        }

        private void RegisterEvents() 
		{
        }
	}
}

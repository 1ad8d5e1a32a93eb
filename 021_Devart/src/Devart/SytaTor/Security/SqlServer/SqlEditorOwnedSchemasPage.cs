/*
 * Shows every schema of the database in a grid with a check box marking the ones owned by the
 * edited principal, and turns the user's toggles into schema objects to save.
 * LoadToControlsInternal reads the schema-to-owner map, copies it into ownerChanges and fills the
 * grid. OwnerChanged rewrites entries in that copy as boxes are toggled. AppendModifiedObjects and
 * GetChangedObjects compare the copy with the original map. Those methods read dbSecurity and
 * ownerChanges, which are set only by LoadToControlsInternal, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.Sql;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;

namespace Devart.SytaTor.Security.SqlServer
{
	public partial class SqlEditorOwnedSchemasPage : SecurityEditorPage
	{
		public override string Id
		{
			get { return "OwnedSchemas"; }
		}

		private SqlDatabaseSecurity dbSecurity;

		/// <summary>
		/// Working copy of schema name to owner id: -1 means ownership was taken from the edited
		/// principal, and 0 means it was given to a principal that is not yet created.
		/// </summary>
		private IDictionary<string, long> ownerChanges;

		public SqlEditorOwnedSchemasPage()
		{
			repositoryItemCheckEdit = new RepositoryItemCheckEdit();
			InitializeComponent();
			repositoryItemCheckEdit.CheckedChanged += OwnerChanged;
			// components exists only after InitializeComponent, so the check editor is registered
			// here to be disposed with the page.
			components.Add(repositoryItemCheckEdit);
			new BehaviorManager(Components).Attach<DisabledCellBehavior>(schemaGridView, OnDisabledCellBehaviorAttached);
		}

		private void OnDisabledCellBehaviorAttached(DisabledCellBehavior behavior)
		{
			behavior.ProcessingCell += OnBehaviorOnProcessingCell;
		}

		private void OnBehaviorOnProcessingCell(object sender, ProcessCellEventArgs e)
		{
			// A row is disabled when its hidden CanChangeColumn is false.
			e.Disabled = !IfSchemaRowOwnerChangable(schemaGridView.GetRowHandle(e.RecordId));
		}

		public void AppendModifiedObjects(
			List<IDbObject> originalObjects,
			List<IDbObject> changedObjects)
		{
			foreach (var change in ownerChanges)
			{
				// A schema counts as changed when its owner differs from the original, or when the
				// principal is new and the original owner id equals its ObjectId. For example, an
				// original owner of 5 that principal 5 unchecks becomes -1, so the changed copy
				// names "dbo" as owner.
				if ((LocalObject.IsNotCreated && dbSecurity.SchemaOwnerMap[change.Key] == LocalObject.ObjectId) || (dbSecurity.SchemaOwnerMap[change.Key] != change.Value))
				{
					var schema = new SqlSchema(IocContainer, change.Key, LocalObject.Owner, string.Empty, LocalObject.ConnectionSupport, LocalObject.ServerInformation);
					originalObjects.Add(schema);
					schema = new SqlSchema(IocContainer, change.Key, LocalObject.Owner, change.Value >= 0 ? LocalObject.Name : "dbo", LocalObject.ConnectionSupport, LocalObject.ServerInformation);
					changedObjects.Add(schema);
				}
			}
		}

		protected override void LoadToControlsInternal(DbObject localObject)
		{
			Argument.VerifyNotNull(localObject, "localObject");
			base.LoadToControlsInternal(localObject);

			var sqlSecurity = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(localObject.ConnectionSupport);

			var dt = new DataTable();
			dt.Columns.Add(new DataColumn("CheckColumn", typeof(bool)));
			dt.Columns.Add(new DataColumn("NameColumn", typeof(string)));
			dt.Columns.Add(new DataColumn("CanChangeColumn", typeof(bool)));

			dbSecurity = sqlSecurity.GetDbSecurity(localObject.Owner);

			var noChangableSchemaNames = dbSecurity.NoChangableSchemaNames;
			// The original map is copied so that dbSecurity.SchemaOwnerMap stays available for
			// comparing against edits.
			ownerChanges = new Dictionary<string, long>(dbSecurity.SchemaOwnerMap);

			foreach (var ownerChange in ownerChanges)
			{
				var row = dt.NewRow();
				// The order must match the columns added above, because ConfigureGridColumns and
				// IfSchemaRowOwnerChangable address them by index 0 to 2.
				row.ItemArray = new object[]
				{
					ownerChange.Value == localObject.ObjectId,
					ownerChange.Key, 
					!noChangableSchemaNames.Contains(ownerChange.Key)
				};
				dt.Rows.Add(row);
			}

			schemaGridControl.BeginInit();
			schemaGridControl.DataSource = dt;
			schemaGridView.PopulateColumns(dt);
			schemaGridControl.EndInit();

			ConfigureGridColumns();
		}

		private void ConfigureGridColumns()
		{
			// Nothing to configure before the grid has been bound and populated.
			if ((schemaGridView == null) || (schemaGridView.Columns.Count == 0))
			{
				return;
			}

			var ownerColumn = schemaGridView.Columns[0];
			ownerColumn.ColumnEdit = repositoryItemCheckEdit;
			ownerColumn.OptionsColumn.FixedWidth = true;
			ownerColumn.OptionsColumn.AllowSize = false;
			ownerColumn.OptionsColumn.AllowEdit = true;
			ownerColumn.OptionsColumn.AllowMove = false;
			ownerColumn.ToolTip = null;
			ownerColumn.OptionsColumn.ShowCaption = false;
			ownerColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			ownerColumn.Width = WinUtils.Scale(25);

			ownerColumn = schemaGridView.Columns[1];
			ownerColumn.OptionsColumn.AllowFocus = false;
			ownerColumn.OptionsColumn.AllowMove = false;
			ownerColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			ownerColumn.OptionsFilter.AllowFilter = false;
			ownerColumn.OptionsColumn.AllowEdit = false;
			ownerColumn.OptionsColumn.FixedWidth = false;
			ownerColumn.Caption = GlossaryRes.Name;
			// The name column takes the grid width left after the fixed check column.
			ownerColumn.Width = schemaGridControl.Width - WinUtils.Scale(25);
			ownerColumn.Visible = true;

			ownerColumn = schemaGridView.Columns[2];
			ownerColumn.Visible = false;
		}

		private bool IfSchemaRowOwnerChangable(int rowIndex)
		{
			var row = schemaGridView.GetDataRow(rowIndex);
			// A row handle with no data row is treated as changeable.
			if (row == null)
				return true;
			return (bool)row.ItemArray[2];
		}

		private IList<IDbObject> GetChangedObjects(IIocContainer container)
		{
			IList<IDbObject> changes = new List<IDbObject>();

			foreach (var ownChange in ownerChanges)
			{
				// Unlike AppendModifiedObjects, only a difference from the original owner counts,
				// and only the changed schema is returned.
				if (dbSecurity.SchemaOwnerMap[ownChange.Key] != ownChange.Value)
				{
					var schema = new SqlSchema(container, ownChange.Key, LocalObject.Owner, ownChange.Value >= 0 ? LocalObject.Name : "dbo", LocalObject.ConnectionSupport, LocalObject.ServerInformation);
					changes.Add(schema);
				}
			}
			return changes;
		}

		private void OwnerChanged(object sender, EventArgs e)
		{
			// The focused row is taken as the row whose check box fired the event.
			var dataRow = schemaGridView.GetDataRow(schemaGridView.FocusedRowHandle);
			var isOwner = (sender as CheckEdit).Checked;
			var schema = (string)dataRow["NameColumn"];
			if (ownerChanges.ContainsKey(schema))
			{
				// If the principal owned the schema originally, unchecking yields -1; otherwise
				// the original owner id is restored.
				var oldOwnerId = LocalObject.ObjectId == dbSecurity.SchemaOwnerMap[schema] ? -1 : dbSecurity.SchemaOwnerMap[schema];
				ownerChanges[schema] = isOwner ? LocalObject.IsNotCreated? 0: LocalObject.ObjectId : oldOwnerId;
				WasChanged = true;
			}
		}
	}
}

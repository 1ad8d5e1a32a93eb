using System;
using System.Data;
using System.Windows.Forms;
using Devart.Shell.Controls;
using Devart.SytaTor.DbObjects;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Devart.Shell;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Base of the summary grids: the table dtDbObjects holds the columns Name and Object, then
	/// those a derived viewer adds; GetDbObjectRow gives the row of an object in that order. The
	/// Object column is not shown.
	/// </summary>
	public class DbObjectCollectionViewer : XtraUserControl, IDbObjectCollectionViewer
	{
		public const string ColumnName = "Name";
		public const string ColumnObject = "Object";

		protected DataTable dtDbObjects;
		protected CustomGridControl gridControl;
		protected CustomGridView gridView;

		public DbObjectCollectionViewer()
		{
			dtDbObjects = new DataTable("DbObjects");
			dtDbObjects.Columns.Add(new DataColumn(ColumnName, typeof(string)) { Caption = GlossaryRes.Name });
			dtDbObjects.Columns.Add(new DataColumn(ColumnObject, typeof(object)));
			gridControl = new CustomGridControl { Name = "gridControl", Dock = DockStyle.Fill };
			gridView = new CustomGridView { Name = "gridView" };
			gridControl.MainView = gridView;
			gridView.OptionsBehavior.Editable = false;
			Controls.Add(gridControl);
			Dock = DockStyle.Fill;
		}

		public DataTable Rows => dtDbObjects;

		public void ShowCollection(IDbObjectCollection collection)
		{
			dtDbObjects.BeginLoadData();
			try
			{
				dtDbObjects.Rows.Clear();
				if (collection != null)
				{
					foreach (object item in collection)
					{
						DbObject dbObject = item as DbObject;
						object[] values = dbObject == null ? null : GetDbObjectRow(dbObject);
						if (values != null)
						{
							dtDbObjects.Rows.Add(values);
						}
					}
				}
			}
			finally
			{
				dtDbObjects.EndLoadData();
			}
			gridControl.DataSource = dtDbObjects;
			gridView.PopulateColumns();
			foreach (GridColumn column in gridView.Columns)
			{
				DataColumn dataColumn = dtDbObjects.Columns[column.FieldName];
				column.Caption = dataColumn != null ? dataColumn.Caption : column.FieldName;
				column.Visible = column.FieldName != ColumnObject;
			}
		}

		/// <summary>
		/// The row of the object: its name and the object, then the viewer's columns; null for an
		/// object the viewer does not show.
		/// </summary>
		protected virtual object[] GetDbObjectRow(DbObject dbObject)
		{
			return new object[] { dbObject.Name, dbObject };
		}
	}
}

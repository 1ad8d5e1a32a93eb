// Replaces DevExpress.XtraGrid.Columns.GridColumnCollection (DevExpress, which cannot be had here):
// the columns of a grid view, found by index or field name.
using System;
using System.Collections.ObjectModel;

using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumnCollection : Collection<GridColumn>
	{
		private readonly GridView view;

		internal GridColumnCollection(GridView view)
		{
			this.view = view;
		}

		internal event EventHandler Changed;

		/// <summary>
		/// The column with the given field name, or null.
		/// </summary>
		public GridColumn this[string fieldName]
		{
			get { return ColumnByFieldName(fieldName); }
		}

		/// <summary>
		/// The column with the given name, or null.
		/// </summary>
		public GridColumn ColumnByName(string name)
		{
			foreach (GridColumn column in this)
			{
				if (string.Equals(column.Name, name, StringComparison.Ordinal))
					return column;
			}
			return null;
		}

		public GridColumn ColumnByFieldName(string fieldName)
		{
			foreach (GridColumn column in this)
			{
				if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal))
					return column;
			}
			return null;
		}

		public void AddRange(GridColumn[] columns)
		{
			foreach (GridColumn column in columns)
				Attach(column);
			foreach (GridColumn column in columns)
				Items.Add(column);
			OnChanged();
		}

		public GridColumn AddField(string fieldName)
		{
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			Add(column);
			return column;
		}

		internal int NextVisibleIndex()
		{
			int next = 0;
			foreach (GridColumn column in this)
			{
				if (column.VisibleIndex >= next)
					next = column.VisibleIndex + 1;
			}
			return next;
		}

		protected override void InsertItem(int index, GridColumn item)
		{
			Attach(item);
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			GridColumn column = this[index];
			column.Changed -= OnColumnChanged;
			column.View = null;
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void SetItem(int index, GridColumn item)
		{
			Attach(item);
			base.SetItem(index, item);
			OnChanged();
		}

		protected override void ClearItems()
		{
			foreach (GridColumn column in this)
			{
				column.Changed -= OnColumnChanged;
				column.View = null;
			}
			base.ClearItems();
			OnChanged();
		}

		private void Attach(GridColumn column)
		{
			column.View = view;
			column.Changed -= OnColumnChanged;
			column.Changed += OnColumnChanged;
		}

		private void OnColumnChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}

// Replaces DevExpress.XtraVerticalGrid.Rows.VGridRows (DevExpress, which cannot be had here): the rows
// of a vertical grid, or the rows nested under a row.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraVerticalGrid.Rows
{
	public class VGridRows : Collection<BaseRow>
	{
		internal event EventHandler Changed;

		protected override void InsertItem(int index, BaseRow item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}

// Replaces DevExpress.XtraEditors.Controls.ComboBoxItemCollection (DevExpress, which cannot be had here):
// the items of a combo box editor; the editor lists them again whenever they change.
using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class ComboBoxItemCollection : Collection<object>
	{
		private int updateCount;

		internal event EventHandler Changed;

		public void AddRange(ICollection items)
		{
			BeginUpdate();
			try
			{
				foreach (object item in items)
					Add(item);
			}
			finally
			{
				EndUpdate();
			}
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			OnChanged();
		}

		protected override void InsertItem(int index, object item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void SetItem(int index, object item)
		{
			base.SetItem(index, item);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}

		private void OnChanged()
		{
			if (updateCount > 0)
				return;
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}

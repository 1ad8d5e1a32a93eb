// Replaces DevExpress.XtraEditors.Controls.EditorButtonCollection (DevExpress, which cannot be had here):
// the buttons of a button editor; the editor shows them again whenever the list changes.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class EditorButtonCollection : Collection<EditorButton>
	{
		internal event EventHandler Changed;

		public void AddRange(EditorButton[] buttons)
		{
			foreach (EditorButton button in buttons)
				Items.Add(button);
			OnChanged();
		}

		protected override void InsertItem(int index, EditorButton item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void SetItem(int index, EditorButton item)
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
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}

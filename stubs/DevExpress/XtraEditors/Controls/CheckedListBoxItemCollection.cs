// Replaces DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (DevExpress, which cannot
// be had here): the items of a CheckedListBoxControl.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>
	/// Offers only Count, an indexer, Add and Clear over the owner's items. DevExpress's collection
	/// also inserts and removes items.
	/// </summary>
	public class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>
	{
		private readonly CheckedListBoxControl owner;

		internal CheckedListBoxItemCollection(CheckedListBoxControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return owner.BaseItems.Count; }
		}

		public CheckedListBoxItem this[int index]
		{
			get { return (CheckedListBoxItem)owner.BaseItems[index]; }
		}

		public CheckedListBoxItem Add(object value, CheckState checkState)
		{
			CheckedListBoxItem item = new CheckedListBoxItem(value, checkState);
			item.Owner = owner;
			owner.BaseItems.Add(item, checkState);
			return item;
		}

		public void Clear()
		{
			owner.BaseItems.Clear();
		}

		public IEnumerator<CheckedListBoxItem> GetEnumerator()
		{
			foreach (object item in owner.BaseItems)
				yield return (CheckedListBoxItem)item;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

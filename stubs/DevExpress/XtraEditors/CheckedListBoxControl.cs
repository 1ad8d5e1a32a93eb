// Replaces DevExpress.XtraEditors.CheckedListBoxControl (DevExpress, which cannot be had here): a
// CheckedListBox whose Items are CheckedListBoxItems (a value and its check state).
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public class CheckedListBoxControl : CheckedListBox
	{
		private readonly CheckedListBoxItemCollection items;

		public CheckedListBoxControl()
		{
			items = new CheckedListBoxItemCollection(this);
			CheckOnClick = true;
		}

		public new CheckedListBoxItemCollection Items
		{
			get { return items; }
		}

		public int ItemCount
		{
			get { return base.Items.Count; }
		}

		internal ObjectCollection BaseItems
		{
			get { return base.Items; }
		}
	}
}

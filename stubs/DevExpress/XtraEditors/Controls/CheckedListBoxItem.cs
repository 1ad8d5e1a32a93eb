// Replaces DevExpress.XtraEditors.Controls.CheckedListBoxItem (DevExpress, which cannot be had
// here): an item of a CheckedListBoxControl; its CheckState is the control's check of it.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
	public class CheckedListBoxItem
	{
		private CheckState checkState;

		public CheckedListBoxItem(object value, CheckState checkState)
		{
			Value = value;
			this.checkState = checkState;
		}

		public object Value { get; set; }

		internal CheckedListBoxControl Owner { get; set; }

		public CheckState CheckState
		{
			get
			{
				int index = Owner == null ? -1 : Owner.BaseItems.IndexOf(this);
				return index >= 0 ? Owner.GetItemCheckState(index) : checkState;
			}
			set
			{
				checkState = value;
				int index = Owner == null ? -1 : Owner.BaseItems.IndexOf(this);
				if (index >= 0)
					Owner.SetItemCheckState(index, value);
			}
		}

		public override string ToString()
		{
			return Value == null ? string.Empty : Value.ToString();
		}
	}
}

// Replaces DevExpress.XtraLayout.LayoutControlGroup (DevExpress, which cannot be had here): the items
// of a LayoutControl (its Root).
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
	public class LayoutControlGroup : ISupportInitialize
	{
		private readonly LayoutGroupItemCollection items;

		public LayoutControlGroup()
		{
			items = new LayoutGroupItemCollection(this);
		}

		public LayoutGroupItemCollection Items
		{
			get { return items; }
		}

		public Utils.LayoutType DefaultLayoutType { get; set; }

		/// <summary>
		/// GroupBordersVisible and TextVisible default to false here, while a DevExpress group
		/// shows its borders and caption by default.
		/// </summary>
		public bool GroupBordersVisible { get; set; }

		public Utils.Padding Padding { get; set; }

		public bool ShowInCustomizationForm { get; set; }

		public bool TextVisible { get; set; }

		/// <summary>
		/// The LayoutControl whose root the group is, or null.
		/// </summary>
		public LayoutControl Owner { get; internal set; }

		/// <summary>
		/// Removes every item.
		/// </summary>
		public void Clear()
		{
			items.Clear();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void Attach()
		{
			foreach (BaseLayoutItem item in items)
				OnItemAdded(item);
		}

		internal void OnItemAdded(BaseLayoutItem item)
		{
			item.Parent = this;
			Control host = item.HostControl;
			if (Owner != null && host != null && host.Parent != Owner)
				Owner.Controls.Add(host);
			item.UpdateBounds();
		}

		internal void OnItemRemoved(BaseLayoutItem item)
		{
			item.Parent = null;
			Control host = item.HostControl;
			if (Owner != null && host != null && host.Parent == Owner)
				Owner.Controls.Remove(host);
		}

		internal void OnItemControlChanged(LayoutControlItem item, Control old)
		{
			if (Owner == null)
				return;
			if (old != null && old.Parent == Owner)
				Owner.Controls.Remove(old);
			if (item.Control != null)
				Owner.Controls.Add(item.Control);
		}
	}
}

// Replaces DevExpress.XtraLayout.LayoutControlItem (DevExpress, which cannot be had here): an item
// that shows a control.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
	/// <summary>
	/// The control fills the whole item; Padding, Spacing and MinSize go unused, unlike DevExpress.
	/// </summary>
	public class LayoutControlItem : BaseLayoutItem
	{
		private Control control;

		public Control Control
		{
			get { return control; }
			set
			{
				Control old = control;
				control = value;
				if (Parent != null)
					Parent.OnItemControlChanged(this, old);
				UpdateBounds();
			}
		}

		public Utils.Padding Spacing { get; set; }

		public Utils.Padding Padding { get; set; }

		public Size MinSize { get; set; }

		public SizeConstraintsType SizeConstraintsType { get; set; }

		internal override Control HostControl
		{
			get { return control; }
		}
	}
}

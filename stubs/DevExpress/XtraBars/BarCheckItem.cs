// Replaces DevExpress.XtraBars.BarCheckItem (DevExpress, which cannot be had here): a bar item
// that is pressed or not (Down); a click toggles Down, then raises ItemClick.
namespace DevExpress.XtraBars
{
	public class BarCheckItem : BarItem
	{
		public bool Down
		{
			get { return down; }
			set
			{
				if (down == value)
					return;
				down = value;
				ItemClickEventHandler handler = CheckedChanged;
				if (handler != null)
					handler(this, new ItemClickEventArgs(this, null));
			}
		}

		private bool down;

		/// <summary>
		/// The same as Down.
		/// </summary>
		public bool Checked
		{
			get { return Down; }
			set { Down = value; }
		}

		/// <summary>
		/// Raised when Down (Checked) changes.
		/// </summary>
		public event ItemClickEventHandler CheckedChanged;

		public CheckBoxVisibility CheckBoxVisibility { get; set; }

		protected override void OnClick(BarItemLink link)
		{
			Down = !Down;
			base.OnClick(link);
		}
	}
}

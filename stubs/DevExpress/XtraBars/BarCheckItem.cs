// Replaces DevExpress.XtraBars.BarCheckItem (DevExpress, which cannot be had here): a bar item
// that is pressed or not (Down); a click toggles Down, then raises ItemClick.
namespace DevExpress.XtraBars
{
	public class BarCheckItem : BarItem
	{
		public bool Down { get; set; }

		protected override void OnClick(BarItemLink link)
		{
			Down = !Down;
			base.OnClick(link);
		}
	}
}

// Replaces DevExpress.Utils.ViewInfo.SuperToolTipViewInfo (DevExpress, which cannot be had here): the
// items of a super tool tip stacked top down, each as high as its wrapped text.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.ViewInfo
{
	public class SuperToolTipViewInfo : BaseToolTipItemViewInfo
	{
		private const int Padding = 4;
		private readonly SuperToolTip superTip;

		public SuperToolTipViewInfo(SuperToolTip superTip)
		{
			this.superTip = superTip;
		}

		/// <summary>
		/// The size the items need at the tool tip's greatest width.
		/// </summary>
		public Size CalcSize()
		{
			int width = 0;
			int height = Padding;
			foreach (BaseToolTipItem item in superTip.Items)
			{
				Size size = Measure(item);
				width = System.Math.Max(width, size.Width);
				height += size.Height + superTip.DistanceBetweenItems;
			}
			return new Size(width + 2 * Padding, height + Padding);
		}

		public override void CalcViewInfo()
		{
			int top = superTip.Bounds.Top + Padding;
			foreach (BaseToolTipItem item in superTip.Items)
			{
				Size size = Measure(item);
				item.Bounds = new Rectangle(superTip.Bounds.Left + Padding, top, size.Width, size.Height);
				top += size.Height + superTip.DistanceBetweenItems;
			}
		}

		private Size Measure(BaseToolTipItem item)
		{
			if (string.IsNullOrEmpty(item.Text))
				return new Size(0, Padding);
			return TextRenderer.MeasureText(item.Text, superTip.Appearance.GetFont(), new Size(superTip.GetMaxWidth(), int.MaxValue), TextFormatFlags.WordBreak);
		}
	}
}

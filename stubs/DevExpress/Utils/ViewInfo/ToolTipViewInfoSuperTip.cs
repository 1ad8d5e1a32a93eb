// Replaces DevExpress.Utils.ViewInfo.ToolTipViewInfoSuperTip (DevExpress, which cannot be had here):
// places the window of a super tool tip.
using DevExpress.Utils.ToolTip.ViewInfo;

namespace DevExpress.Utils.ViewInfo
{
	public class ToolTipViewInfoSuperTip : ToolTipViewInfoBase
	{
		public ToolTipViewInfoSuperTip(SuperToolTip superTip)
		{
			SuperTip = superTip;
		}

		public SuperToolTip SuperTip { get; private set; }
	}
}

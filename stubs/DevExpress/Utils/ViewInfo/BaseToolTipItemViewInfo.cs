// Replaces DevExpress.Utils.ViewInfo.BaseToolTipItemViewInfo (DevExpress, which cannot be had here):
// works out where tool tip items are drawn.
namespace DevExpress.Utils.ViewInfo
{
	public class BaseToolTipItemViewInfo
	{
		public virtual void CalcViewInfo()
		{
		}
	}
}

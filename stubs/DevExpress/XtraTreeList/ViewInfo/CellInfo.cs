// Replaces DevExpress.XtraTreeList.ViewInfo.CellInfo (DevExpress, which cannot be had here).
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class CellInfo
	{
		internal CellInfo(Rectangle bounds)
		{
			Bounds = bounds;
		}

		public Rectangle Bounds { get; private set; }
	}
}

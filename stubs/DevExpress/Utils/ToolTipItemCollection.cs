// Replaces DevExpress.Utils.ToolTipItemCollection (DevExpress, which cannot be had here).
using System.Collections.Generic;

namespace DevExpress.Utils
{
	public class ToolTipItemCollection : List<BaseToolTipItem>
	{
	}
}

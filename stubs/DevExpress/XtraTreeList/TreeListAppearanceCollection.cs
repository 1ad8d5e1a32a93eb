// Replaces DevExpress.XtraTreeList.TreeListAppearanceCollection (DevExpress, which cannot be had here).
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
	public class TreeListAppearanceCollection
	{
		private readonly AppearanceObject focusedCell = new AppearanceObject();

		public AppearanceObject FocusedCell
		{
			get { return focusedCell; }
		}
	}
}

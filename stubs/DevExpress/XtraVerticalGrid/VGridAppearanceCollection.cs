// Replaces DevExpress.XtraVerticalGrid.VGridAppearanceCollection (DevExpress, which cannot be had here).
using DevExpress.Utils;

namespace DevExpress.XtraVerticalGrid
{
	public class VGridAppearanceCollection
	{
		public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();

		public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
	}
}

// Replaces DevExpress.XtraBars.BarOptions (DevExpress, which cannot be had here): how a tool bar
// may be customized and drawn (the stand-in tool bars cannot be customized).
namespace DevExpress.XtraBars
{
	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; }

		public bool DisableClose { get; set; }

		public bool DisableCustomization { get; set; }

		public bool DrawDragBorder { get; set; }

		public bool DrawBorder { get; set; }

		public bool UseWholeRow { get; set; }
	}
}

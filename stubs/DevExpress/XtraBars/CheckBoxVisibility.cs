// Replaces DevExpress.XtraBars.CheckBoxVisibility (DevExpress, which cannot be had here).
namespace DevExpress.XtraBars
{
	public enum CheckBoxVisibility
	{
		None,
		BeforeText,
		AfterText
	}
}

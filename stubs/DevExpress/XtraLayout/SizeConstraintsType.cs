// Replaces DevExpress.XtraLayout.SizeConstraintsType (DevExpress, which cannot be had here).
namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType
	{
		Default,
		SupportHorzAlignment,
		Custom
	}
}

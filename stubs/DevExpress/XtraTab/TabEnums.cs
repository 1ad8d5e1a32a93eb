// Stands in for DevExpress.XtraTab (DevExpress WinForms tab control), which cannot be had here:
// the tab layout enums that option pages store and the tab controls read.
namespace DevExpress.XtraTab
{
	/// <summary>
	/// The side of the tab control the page headers are drawn on.
	/// </summary>
	public enum TabHeaderLocation
	{
		Top,
		Bottom,
		Left,
		Right
	}

	/// <summary>
	/// The direction the page header text runs in.
	/// </summary>
	public enum TabOrientation
	{
		Default,
		Horizontal,
		Vertical
	}

	/// <summary>
	/// Where the close buttons of the pages are shown.
	/// </summary>
	public enum ClosePageButtonShowMode
	{
		Default,
		InActiveTabPageHeader,
		InAllTabPageHeaders,
		InTabControlHeader,
		InAllTabPagesAndTabControlHeader,
		InActiveTabPageAndTabControlHeader,
		InActiveTabPageHeaderAndOnMouseHover,
		InAllTabPagesAndTabControlHeaderAndOnMouseHover
	}
}

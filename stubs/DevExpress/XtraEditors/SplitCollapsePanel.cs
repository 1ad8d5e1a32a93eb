// Replaces DevExpress.XtraEditors.SplitCollapsePanel (DevExpress, which cannot be had here): the panel
// of a SplitContainerControl that a double click on the splitter collapses and restores.
namespace DevExpress.XtraEditors
{
	public enum SplitCollapsePanel
	{
		None,
		Panel1,
		Panel2
	}
}

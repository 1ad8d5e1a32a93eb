// Replaces DevExpress.XtraEditors.SplitFixedPanel (DevExpress, which cannot be had here): the panel of
// a SplitContainerControl that keeps its size when the control is resized.
namespace DevExpress.XtraEditors
{
	public enum SplitFixedPanel
	{
		None,
		Panel1,
		Panel2
	}
}

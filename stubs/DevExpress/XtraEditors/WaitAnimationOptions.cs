// Replaces DevExpress.XtraEditors.WaitAnimationOptions (DevExpress, which cannot be had here): how a
// view shows that it is loading.
namespace DevExpress.XtraEditors
{
	public enum WaitAnimationOptions
	{
		Default,
		Panel
	}
}

using DevExpress.XtraGrid;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The grid of a comparison view.
	/// </summary>
	public class BaseCompareGridControl : GridControl
	{
	}
}

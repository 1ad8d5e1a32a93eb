using DevExpress.XtraGrid;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The product's grid control.
	/// </summary>
	public class CustomGridControl : GridControl
	{
	}
}

using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The product's grid view.
	/// </summary>
	public class CustomGridView : GridView
	{
	}
}

using System.Windows.Forms;

namespace Devart.SytaTor.UI.Tree
{
	/// <summary>
	/// The product's tree view.
	/// </summary>
	public class CustomTreeView : TreeView
	{
		public CustomTreeView()
		{
			HideSelection = false;
		}
	}
}

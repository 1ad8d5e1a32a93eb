using Devart.Shell;

namespace Devart.SytaTor.UI.Tree
{
	/// <summary>
	/// The control that shows a hierarchy.
	/// </summary>
	public interface IHierarchyWindow
	{
		void ExpandNode(INode node);

		/// <summary>
		/// Selects the node; addToSelection keeps the nodes selected so far.
		/// </summary>
		void SelectNode(INode node, bool addToSelection);
	}
}

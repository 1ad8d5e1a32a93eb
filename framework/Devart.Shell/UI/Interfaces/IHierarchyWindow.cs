using System.Collections.Generic;

namespace Devart.Shell.UI.Interfaces
{
	/// <summary>
	/// The tree of an explorer window, as far as commands read its selection.
	/// </summary>
	public interface IHierarchyWindow
	{
		IList<INode> SelectedNodes { get; }
	}
}

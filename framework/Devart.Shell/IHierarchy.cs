namespace Devart.Shell
{
	/// <summary>
	/// A tree of nodes (the object explorer, the Security Manager's tree): nodes are found by
	/// their path, the names of the nodes from the top joined by '\u0001'.
	/// </summary>
	public interface IHierarchy
	{
		/// <summary>
		/// True while the tree is being read again.
		/// </summary>
		bool IsRefreshing { get; }

		/// <summary>
		/// Finds the node of the path, reading and expanding the nodes on the way; null when there
		/// is none.
		/// </summary>
		INode ExpandPath(string path, bool selectNode, bool expandLast, bool createChildren);
	}
}

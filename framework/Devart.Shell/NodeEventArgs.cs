using System;

namespace Devart.Shell
{
	/// <summary>
	/// A node of a hierarchy that an event is about.
	/// </summary>
	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(IHierarchy hierarchy, INode node)
		{
			Hierarchy = hierarchy;
			Node = node;
		}

		public IHierarchy Hierarchy { get; private set; }

		public INode Node { get; private set; }
	}
}

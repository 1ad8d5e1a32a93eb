/*
 * Wraps a HierarchyControl as the Security Manager's connection hierarchy. Finding, expanding and
 * selecting nodes go to the control. The connection and the refreshing flag are only stored on
 * this object.
 */
using System;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.UI.Tree;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The Security Manager's tree of a connection, shown by a HierarchyControl.
	/// </summary>
	internal class SecurityHierarchy : ISecurityDataConnectionHierarchy
	{
		private readonly HierarchyControl control;

		public SecurityHierarchy(HierarchyControl control, IDataConnectionSupport connectionSupport)
		{
			this.control = control;
			ConnectionSupport = connectionSupport;
		}

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		public IHierarchyWindow HierarchyWindow => control;

		public bool IsRefreshing { get; internal set; }

		public INode ExpandPath(string path, bool selectNode, bool expandLast, bool createChildren)
		{
			INode node = control.FindNode(path, createChildren);
			// When the path is not found, nothing is expanded or selected and null is returned.
			if (node != null)
			{
				if (expandLast)
				{
					control.ExpandNode(node);
				}
				if (selectNode)
				{
					control.SelectNode(node, false);
				}
			}
			return node;
		}

		public INode FindFirstObject()
		{
			// Null when no node, in the control's AllNodes order, holds a database object.
			return control.AllNodes().FirstOrDefault(n => n.NodeObject is DbObjects.DbObject);
		}
	}
}

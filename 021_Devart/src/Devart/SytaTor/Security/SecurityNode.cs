using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A node of the Security Manager's tree: a collection, a database or a principal.
	/// </summary>
	internal class SecurityNode : TreeNode, INode
	{
		public SecurityNode(string text, object nodeObject)
			: base(text)
		{
			Name = text;
			NodeObject = nodeObject;
		}

		public object NodeObject { get; private set; }

		public INode ParentNode => Parent as SecurityNode;

		/// <summary>
		/// True while the children of the node are not read yet.
		/// </summary>
		public bool ChildrenPending { get; set; }
	}
}

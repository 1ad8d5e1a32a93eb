using Devart.Shell;
using Devart.SytaTor.UI.Tree;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The Security Manager's tree of a connection.
	/// </summary>
	public interface ISecurityDataConnectionHierarchy : IDataConnectionHierarchy
	{
		/// <summary>
		/// The first node that shows an object (not a collection), or null.
		/// </summary>
		INode FindFirstObject();
	}
}

using Devart.Shell;

namespace Devart.SytaTor.UI.Tree
{
	/// <summary>
	/// A hierarchy of the objects of a connection.
	/// </summary>
	public interface IDataConnectionHierarchy : IHierarchy
	{
		IDataConnectionSupport ConnectionSupport { get; }

		IHierarchyWindow HierarchyWindow { get; }
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// A node of a hierarchy (the object explorer): the object it shows and the node above it.
	/// </summary>
	public interface INode
	{
		object NodeObject { get; }

		INode ParentNode { get; }
	}
}

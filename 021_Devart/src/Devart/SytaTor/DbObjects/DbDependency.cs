namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A node of a tree that stands for an object another object depends on.
	/// </summary>
	public class DbDependency
	{
	}
}

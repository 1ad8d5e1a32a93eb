namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Finds the objects an object depends on; while one is registered, the dependency nodes of
	/// a tree (DbDependency) get no editor in the Security Manager.
	/// </summary>
	public interface IDependencyExtractor
	{
	}
}

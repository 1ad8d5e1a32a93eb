namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Which column types of the source can hold the values of which target types (the warnings
	/// of a synchronization are checked against it).
	/// </summary>
	public abstract class TypesCompatibility
	{
	}
}

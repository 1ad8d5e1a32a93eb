namespace Devart.SytaTor
{
	/// <summary>
	/// A chosen source or target of a tool (a connection, a database): whether it can be used.
	/// </summary>
	public interface IDestination
	{
		bool IsValid { get; }
	}
}

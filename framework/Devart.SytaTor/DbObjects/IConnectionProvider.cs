namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// An object that knows the connection it was read from.
	/// </summary>
	public interface IConnectionProvider
	{
		IDataConnectionSupport ConnectionSupport { get; }
	}
}

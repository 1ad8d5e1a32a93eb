namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// The outcome of IObjectRepository.Update: the model read again.
	/// </summary>
	public interface IUpdateResult
	{
		IDbObjectModel Model { get; }
	}
}

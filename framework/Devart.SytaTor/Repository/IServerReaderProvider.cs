namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Chooses the readers of a server mapper: the model of the server, and for each read the
	/// readers of the level (the context's Parent) being read.
	/// </summary>
	public interface IServerReaderProvider
	{
		IDbObjectModel GetServerModel(ILocation location);

		/// <summary>
		/// Called once per connection before the first read.
		/// </summary>
		void PrepareReaders(IDataConnectionSupport connectionSupport, IServerReaderContext context);

		void FillReaders(IServerReaderContext context);
	}
}

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// The mapper that reads a repository from a server with the readers its reader provider
	/// gives.
	/// </summary>
	public interface IServerObjectMapper : IObjectMemberMapper
	{
		IServerReaderProvider ReaderProvider { get; set; }
	}
}

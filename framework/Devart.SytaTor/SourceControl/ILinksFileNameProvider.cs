namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// Names the file in which a provider keeps its links between databases and repositories.
	/// </summary>
	public interface ILinksFileNameProvider
	{
		string LinksFileName { get; }
	}
}

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Where a repository reads its objects from: a server connection or a script.
	/// </summary>
	public interface IDbObjectSourceConnection
	{
		/// <summary>
		/// The model the objects are read below (a server or database model); null for the top.
		/// </summary>
		IDbObjectModel InitialServer { get; set; }
	}
}

using System.Threading.Tasks;

namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A client of a repository that has branches.
	/// </summary>
	public interface IBranchSupportedClient
	{
		/// <summary>
		/// The branch the client works on.
		/// </summary>
		Task<string> GetBranchAsync();
	}
}

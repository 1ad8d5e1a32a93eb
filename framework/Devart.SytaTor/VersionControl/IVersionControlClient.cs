using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A connection to a repository.
	/// </summary>
	public interface IVersionControlClient : IDisposable
	{
		Task ConnectAsync();

		/// <summary>
		/// Commits the items of the folder with the message and the work item (0: none); returns
		/// the new revision.
		/// </summary>
		Task<string> CommitAsync(string folder, IEnumerable<IRevisionItem> items, string message, int workItemId, WorkItemAssociation association);

		/// <summary>
		/// Brings the folder's files to the latest revision; returns the paths of the files (relative
		/// to the folder).
		/// </summary>
		Task<IList<string>> GetLatestAsync(string folder);

		/// <summary>
		/// The revisions of the folder, the latest last.
		/// </summary>
		IList<string> GetRevisions(string folder);
	}
}

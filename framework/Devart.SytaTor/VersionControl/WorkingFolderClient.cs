using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// The client of a working folder: the folder's files are the repository. A commit appends
	/// a revision line (number, time, work item, message, files) to the folder's revision log;
	/// the latest revision is the files as they are. There are no branches.
	/// </summary>
	public class WorkingFolderClient : IVersionControlClient
	{
		/// <summary>
		/// The file of the revision lines, in the linked folder.
		/// </summary>
		public const string RevisionLogName = "revisions.log";

		public WorkingFolderClient(IRepositoryInfo repositoryInfo)
		{
			RepositoryInfo = repositoryInfo;
		}

		public IRepositoryInfo RepositoryInfo { get; private set; }

		/// <summary>
		/// Fails when the folder does not exist.
		/// </summary>
		public Task ConnectAsync()
		{
			if (string.IsNullOrEmpty(RepositoryInfo.Url) || !Directory.Exists(RepositoryInfo.Url))
			{
				return Task.Run(() => { throw new DirectoryNotFoundException(RepositoryInfo.Url); });
			}
			return Task.FromResult(0);
		}

		public Task<string> CommitAsync(string folder, IEnumerable<IRevisionItem> items, string message, int workItemId, WorkItemAssociation association)
		{
			return Task.Run(() =>
			{
				string path = GetFolder(folder);
				Directory.CreateDirectory(path);
				string revision = (GetRevisions(folder).Count + 1).ToString(CultureInfo.InvariantCulture);
				StringBuilder line = new StringBuilder("r").Append(revision)
					.Append(" | ").Append(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
					.Append(" | ").Append(workItemId > 0 ? association.ToString().ToLowerInvariant() + " #" + workItemId.ToString(CultureInfo.InvariantCulture) : "-")
					.Append(" | ").Append((message ?? string.Empty).Replace("\r", " ").Replace("\n", " "))
					.Append(" | ").Append(string.Join(", ", (items ?? Enumerable.Empty<IRevisionItem>()).Select(i => i.Change.ToString().Substring(0, 1) + " " + i.Path.Replace('\\', '/'))));
				File.AppendAllText(Path.Combine(path, RevisionLogName), line.ToString() + Environment.NewLine, Encoding.UTF8);
				return "r" + revision;
			});
		}

		public Task<IList<string>> GetLatestAsync(string folder)
		{
			return Task.Run(() =>
			{
				string path = GetFolder(folder);
				IList<string> files = Directory.Exists(path)
					? Directory.GetFiles(path, "*.sql", SearchOption.AllDirectories).Select(f => new WorkingFolderPath(path, null).TranslatePath(f.Substring(path.Length).TrimStart(Path.DirectorySeparatorChar), RepositoryPathType.Relative)).OrderBy(f => f, StringComparer.Ordinal).ToList()
					: new List<string>();
				return files;
			});
		}

		public IList<string> GetRevisions(string folder)
		{
			string log = Path.Combine(GetFolder(folder), RevisionLogName);
			return File.Exists(log) ? File.ReadAllLines(log, Encoding.UTF8).Where(l => l.Length > 0).ToList() : new List<string>();
		}

		private string GetFolder(string folder)
		{
			return new WorkingFolderPath(RepositoryInfo.Url, folder).Folder;
		}

		public void Dispose()
		{
		}
	}
}

using System;
using System.Collections.Generic;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// The links of databases to repositories, kept in the links file.
	/// </summary>
	public interface ISourceControlService
	{
		/// <summary>
		/// The links, read from the links file the first time.
		/// </summary>
		IList<IDatabaseToVersionControlLink> Links { get; }

		/// <summary>
		/// Links the database: a link of the same server and database is replaced. The links
		/// file is written.
		/// </summary>
		IDatabaseToVersionControlLink Link(IDatabaseToVersionControlLink link);

		/// <summary>
		/// Takes the link out; the links file is written.
		/// </summary>
		void Unlink(Guid linkId);

		/// <summary>
		/// The link of the database on the connection's server; null when it is not linked.
		/// </summary>
		IDatabaseToVersionControlLink FindLink(IDataConnectionSupport connectionSupport, string database);
	}
}

using System;
using System.Collections.Generic;
using Devart.Shell.Common.AsyncOperation;
using Devart.SytaTor.Data;

namespace Devart.SytaTor
{
	/// <summary>
	/// One run of a find provider: the provider's mode, the connections it borrows per database
	/// (returned when the run ends) and the receiver of the objects found.
	/// </summary>
	public class DbObjectFindOperation : AsyncUIOperation
	{
		private readonly IDataConnectionSupport connectionSupport;
		private readonly Action work;
		private readonly Action<IFindObjectResult> found;
		private readonly List<IDbConnectionExtension> connections = new List<IDbConnectionExtension>();

		public DbObjectFindOperation(IDataConnectionSupport connectionSupport, ObjectSearchMode searchMode, Action work, Action<IFindObjectResult> found)
		{
			this.connectionSupport = connectionSupport;
			SearchMode = searchMode;
			this.work = work;
			this.found = found;
		}

		/// <summary>
		/// The provider's mode: Metadata, Ddl or Data.
		/// </summary>
		public ObjectSearchMode SearchMode { get; private set; }

		/// <summary>
		/// A command on a connection of its own in the database (READ UNCOMMITTED); the connection
		/// goes back when the run ends.
		/// </summary>
		public IDbCommandExtension GetCommand(string owner)
		{
			IDbConnectionExtension connection = connectionSupport.LockConnection(new LockConnectionContext().SetDatabase(owner, connectionSupport).AddLocker(ReadUncommitedConnectionLocker.Name));
			lock (connections)
			{
				connections.Add(connection);
			}
			IDbCommandExtension command = connectionSupport.CreateCommand(string.Empty);
			command.Connection = connection;
			return command;
		}

		/// <summary>
		/// Shows what the run does (the first text; the second is a detail); busy is true while it
		/// goes on.
		/// </summary>
		public void StatusBarText(string text, string detail, bool busy)
		{
			if (!string.IsNullOrEmpty(text))
			{
				StatusText = text;
			}
		}

		/// <summary>
		/// Hands an object found to the receiver.
		/// </summary>
		public void AddResult(IFindObjectResult result)
		{
			found?.Invoke(result);
		}

		protected override void DoWork()
		{
			try
			{
				work();
			}
			finally
			{
				lock (connections)
				{
					foreach (IDbConnectionExtension connection in connections)
					{
						connectionSupport.UnlockConnection(connection);
					}
					connections.Clear();
				}
			}
		}
	}
}

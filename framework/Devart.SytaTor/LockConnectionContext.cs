using System;
using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// What IDataConnectionSupport.LockConnection sets up on the connection it lends: the database
	/// to use and the named connection lockers (e.g. "ReadUncommitedConnectionLocker") to apply.
	/// The provider's IoC container resolves it.
	/// </summary>
	public class LockConnectionContext
	{
		private readonly List<string> lockers = new List<string>();
		private string database;
		private IDataConnectionSupport databaseSource;

		public LockConnectionContext()
		{
		}

		public LockConnectionContext(IIocContainer container)
		{
			Container = container;
		}

		/// <summary>
		/// The container the context was resolved from, if given.
		/// </summary>
		public IIocContainer Container { get; }

		/// <summary>
		/// The database the locked connection is switched to; empty keeps the connection's default
		/// database.
		/// </summary>
		public string Database
		{
			get
			{
				if (!string.IsNullOrEmpty(database))
				{
					return database;
				}
				return databaseSource != null ? databaseSource.Database : null;
			}
		}

		/// <summary>
		/// The names of the lockers to apply, in order.
		/// </summary>
		public IList<string> Lockers => lockers;

		/// <summary>
		/// Uses the current database of the connection support.
		/// </summary>
		public LockConnectionContext SetDatabase(IDataConnectionSupport connectionSupport)
		{
			database = null;
			databaseSource = connectionSupport;
			return this;
		}

		/// <summary>
		/// Uses the named database; when it is empty, the current database of the connection
		/// support (if given).
		/// </summary>
		/// <summary>
		/// The locked connection is switched to the given database.
		/// </summary>
		public LockConnectionContext SetDatabase(string database)
		{
			this.database = database;
			databaseSource = null;
			return this;
		}

		public LockConnectionContext SetDatabase(string database, IDataConnectionSupport connectionSupport)
		{
			this.database = database;
			databaseSource = connectionSupport;
			return this;
		}

		public LockConnectionContext AddLocker(string locker)
		{
			if (string.IsNullOrEmpty(locker))
			{
				throw new ArgumentNullException(nameof(locker));
			}
			if (!lockers.Contains(locker))
			{
				lockers.Add(locker);
			}
			return this;
		}

		public LockConnectionContext AddLockers(params string[] lockers)
		{
			foreach (string locker in lockers)
			{
				AddLocker(locker);
			}
			return this;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using Devart.Data.SqlServer;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The SQL Server connection support. Its connections are Devart.Data.SqlServer connections
	/// (SqlDbConnectionExtension): to a server through System.Data.SqlClient, or to the SQL Server
	/// stand-in when the connection string's Data Source reads "standin:&lt;data file&gt;". Open
	/// opens a first connection; LockConnection lends an idle one (or opens another), switched to
	/// the context's database with its lockers applied; UnlockConnection undoes the lockers and
	/// keeps the connection for the next lock.
	/// </summary>
	public class SqlDataConnectionSupport : IDataConnectionSupport
	{
		private IDbObjectHierarchy hierarchy;
		private readonly object sync = new object();
		private readonly List<SqlDbConnectionExtension> idle = new List<SqlDbConnectionExtension>();
		private readonly List<SqlDbConnectionExtension> locked = new List<SqlDbConnectionExtension>();
		private readonly string defaultDatabase;
		private SqlServerInformation serverInformation;
		private string database;
		private bool isOpen;
		private int opening;

		/// <exception cref="ArgumentException">The connection string is malformed.</exception>
		public SqlDataConnectionSupport(IDataConnection dataConnection, IDataConnectionModel model)
		{
			DataConnection = dataConnection;
			DataConnectionModel = model ?? throw new ArgumentNullException(nameof(model));
			var builder = new SqlConnectionStringBuilder(model.ConnectionString);
			defaultDatabase = builder.InitialCatalog;
			ServerIdentity = builder.DataSource;
		}

		public event EventHandler StateChanged;

		public event EventHandler Closing;

		public Guid Provider => Constants.SqlProviderId;

		public IDataConnection DataConnection { get; }

		public IDataConnectionModel DataConnectionModel { get; }

		public IAuthenticationProvider AuthenticationProvider { get; } = new SavedCredentialsProvider();

		public string ConnectionString => DataConnectionModel.ConnectionString;

		public string Database
		{
			get
			{
				lock (sync)
				{
					return isOpen && !string.IsNullOrEmpty(database) ? database : defaultDatabase;
				}
			}
		}

		public string ServerIdentity { get; }

		/// <summary>
		/// The connection's display name (its connection's name, else the server).
		/// </summary>
		public override string ToString()
		{
			return DataConnection != null && !string.IsNullOrEmpty(DataConnection.Name) ? DataConnection.Name : ServerIdentity;
		}

		public IDbObjectHierarchy Hierarchy
		{
			get { return hierarchy ?? (hierarchy = new SqlDbObjectHierarchy(this)); }
		}

		/// <summary>
		/// Read from the server on first use after Open (SqlServerInformation.Query); while the
		/// connection is closed, an information of version 0.
		/// </summary>
		public IServerInformation ServerInformation
		{
			get
			{
				lock (sync)
				{
					if (!isOpen)
					{
						return new SqlServerInformation();
					}
					if (serverInformation == null)
					{
						IDbConnectionExtension connection = LockConnection(null);
						try
						{
							serverInformation = SqlServerInformation.Read(connection);
						}
						finally
						{
							UnlockConnection(connection);
						}
					}
					return serverInformation;
				}
			}
		}

		public SchemaType SchemaType => SchemaType.AllSchemas;

		public bool IsOpen
		{
			get
			{
				lock (sync)
				{
					return isOpen;
				}
			}
		}

		/// <exception cref="Devart.Data.SqlServer.SqlException">The server cannot be reached.</exception>
		public void Open()
		{
			lock (sync)
			{
				if (isOpen)
				{
					return;
				}
				SqlDbConnectionExtension connection = new SqlDbConnectionExtension(this, ConnectionString);
				connection.Open();
				idle.Add(connection);
				database = connection.Database;
				isOpen = true;
			}
			StateChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs Open on a worker thread; IsBusy is true until it ends.
		/// </summary>
		public async System.Threading.Tasks.Task OpenAsync()
		{
			System.Threading.Interlocked.Increment(ref opening);
			try
			{
				await System.Threading.Tasks.Task.Run(new Action(Open)).ConfigureAwait(false);
			}
			finally
			{
				System.Threading.Interlocked.Decrement(ref opening);
			}
		}

		public bool IsBusy
		{
			get { return System.Threading.Volatile.Read(ref opening) > 0; }
		}

		public void Close()
		{
			lock (sync)
			{
				if (!isOpen)
				{
					return;
				}
			}
			Closing?.Invoke(this, EventArgs.Empty);
			lock (sync)
			{
				var connections = new List<SqlDbConnectionExtension>(idle);
				connections.AddRange(locked);
				idle.Clear();
				locked.Clear();
				foreach (SqlDbConnectionExtension connection in connections)
				{
					connection.Close();
				}
				serverInformation = null;
				database = null;
				isOpen = false;
			}
			StateChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sends "SELECT 1"; when it fails the connection is closed and the error is raised.
		/// </summary>
		public void Ping()
		{
			IDbConnectionExtension connection = LockConnection(null);
			try
			{
				using (IDbCommand command = connection.CreateCommand())
				{
					command.CommandText = "SELECT 1";
					command.ExecuteScalar();
				}
			}
			catch (Exception ex)
			{
				UnlockConnection(connection);
				connection = null;
				IsFatalError(ex);
				throw;
			}
			finally
			{
				if (connection != null)
				{
					UnlockConnection(connection);
				}
			}
		}

		public bool ConnectionIsReady()
		{
			return IsOpen;
		}

		/// <summary>
		/// A server error of class 20 or more breaks the connection: it is closed, and true is
		/// returned.
		/// </summary>
		public bool IsFatalError(Exception exception)
		{
			if (exception is SqlException sqlException && sqlException.Class >= 20)
			{
				Close();
				return true;
			}
			return false;
		}

		public string GetDefaultName()
		{
			return DataConnection != null && !string.IsNullOrEmpty(DataConnection.Name) ? DataConnection.Name : ServerIdentity;
		}

		/// <summary>
		/// Lends a connection (opening the support first if it is closed), switched to the
		/// context's database, or the connection string's when the context names none, with the
		/// context's lockers applied.
		/// </summary>
		/// <exception cref="NotSupportedException">The context names an unknown locker.</exception>
		public IDbConnectionExtension LockConnection(LockConnectionContext context)
		{
			Open();
			SqlDbConnectionExtension connection;
			lock (sync)
			{
				if (idle.Count > 0)
				{
					connection = idle[idle.Count - 1];
					idle.RemoveAt(idle.Count - 1);
				}
				else
				{
					connection = new SqlDbConnectionExtension(this, ConnectionString);
				}
				locked.Add(connection);
			}
			try
			{
				connection.Open();
				string target = context?.Database;
				if (string.IsNullOrEmpty(target))
				{
					target = defaultDatabase;
				}
				if (!string.IsNullOrEmpty(target) && !string.Equals(target, connection.Database, StringComparison.OrdinalIgnoreCase))
				{
					connection.ChangeDatabase(target);
				}
				if (context != null)
				{
					foreach (string name in context.Lockers)
					{
						IConnectionLocker locker = CreateLocker(name);
						locker.Lock(connection);
						connection.Lockers.Add(locker);
					}
				}
			}
			catch
			{
				UnlockConnection(connection);
				throw;
			}
			return connection;
		}

		/// <summary>
		/// Undoes the connection's lockers and keeps it for the next lock; a closed connection is
		/// dropped.
		/// </summary>
		public void UnlockConnection(IDbConnectionExtension connection)
		{
			var sqlConnection = connection as SqlDbConnectionExtension;
			if (sqlConnection == null)
			{
				return;
			}
			try
			{
				if (sqlConnection.State == ConnectionState.Open)
				{
					for (int i = sqlConnection.Lockers.Count - 1; i >= 0; i--)
					{
						sqlConnection.Lockers[i].Unlock(sqlConnection);
					}
				}
			}
			catch (SqlException)
			{
				sqlConnection.Close();
			}
			finally
			{
				sqlConnection.Lockers.Clear();
				lock (sync)
				{
					locked.Remove(sqlConnection);
					if (isOpen && sqlConnection.State == ConnectionState.Open && !idle.Contains(sqlConnection))
					{
						idle.Add(sqlConnection);
					}
				}
			}
		}

		public IDbCommandExtension CreateCommand(string commandText)
		{
			return new SqlDbCommandExtension(commandText);
		}

		public IDbConnection CreateConnection()
		{
			return new SqlDbConnectionExtension(this, ConnectionString);
		}

		public IDbScript CreateScript(string scriptText)
		{
			return new SqlDbScript { ScriptText = scriptText };
		}

		/// <summary>
		/// Drops a connection that its user disposes.
		/// </summary>
		internal void Forget(SqlDbConnectionExtension connection)
		{
			lock (sync)
			{
				idle.Remove(connection);
				locked.Remove(connection);
			}
		}

		private static IConnectionLocker CreateLocker(string name)
		{
			switch (name)
			{
				case ReadUncommitedConnectionLocker.Name:
					return new ReadUncommitedConnectionLocker();
				default:
					throw new NotSupportedException("Unknown connection locker \"" + name + "\".");
			}
		}
	}
}

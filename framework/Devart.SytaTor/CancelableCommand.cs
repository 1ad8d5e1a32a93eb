using System;
using System.Data;

namespace Devart.SytaTor
{
	/// <summary>
	/// A command that a run can cancel from another thread: Cancel stops the statement that runs
	/// and makes the next call end the run (NextResult gives false, an Execute call throws
	/// OperationCanceledException).
	/// </summary>
	public class CancelableCommand : IDisposable
	{
		private readonly IDbCommand command;
		private volatile bool canceled;

		public CancelableCommand(IDbConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException(nameof(connection));
			}
			command = connection.CreateCommand();
		}

		/// <summary>
		/// The connection the command runs on.
		/// </summary>
		public IDbConnection Connection => command.Connection;

		public string CommandText
		{
			get => command.CommandText;
			set => command.CommandText = value;
		}

		/// <summary>
		/// Gets a value indicating whether Cancel was called.
		/// </summary>
		public bool IsCanceled => canceled;

		public int ExecuteNonQuery()
		{
			ThrowIfCanceled();
			return command.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			ThrowIfCanceled();
			return command.ExecuteScalar();
		}

		public IDataReader ExecuteReader()
		{
			ThrowIfCanceled();
			return command.ExecuteReader();
		}

		/// <summary>
		/// Moves the reader to its next result; false at the end or once the command is canceled.
		/// </summary>
		public bool NextResult(IDataReader reader)
		{
			return !canceled && reader.NextResult();
		}

		/// <summary>
		/// Cancels the statement that runs and the calls that follow.
		/// </summary>
		public void Cancel()
		{
			canceled = true;
			try
			{
				command.Cancel();
			}
			catch (InvalidOperationException)
			{
				// Nothing runs on the connection.
			}
		}

		public void Dispose()
		{
			command.Dispose();
		}

		private void ThrowIfCanceled()
		{
			if (canceled)
			{
				throw new OperationCanceledException();
			}
		}
	}
}

/*
 * Ends a connection's transaction once, by commit or rollback. With an inner System.Data.SqlClient
 * transaction the call goes to it; without one the connection runs the matching statement text.
 * Clearing the connection after success marks the transaction completed.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// A transaction of a SqlConnection. On a server it hands on to System.Data.SqlClient; on the
	/// stand-in, Commit and Rollback send COMMIT TRANSACTION and ROLLBACK TRANSACTION as commands.
	/// </summary>
	public sealed class SqlTransaction : DbTransaction
	{
		private SqlConnection connection;
		private readonly IsolationLevel isolationLevel;

		internal SqlTransaction(SqlConnection connection, System.Data.SqlClient.SqlTransaction inner, IsolationLevel isolationLevel)
		{
			this.connection = connection;
			Inner = inner;
			this.isolationLevel = isolationLevel;
		}

		/// <summary>
		/// Without an inner transaction, the level given at creation is reported.
		/// </summary>
		public override IsolationLevel IsolationLevel => Inner != null ? Inner.IsolationLevel : isolationLevel;

		public new SqlConnection Connection => connection;

		protected override DbConnection DbConnection => connection;

		internal System.Data.SqlClient.SqlTransaction Inner { get; }

		public override void Commit()
		{
			End("COMMIT TRANSACTION", () => Inner.Commit());
		}

		public override void Rollback()
		{
			End("ROLLBACK TRANSACTION", () => Inner.Rollback());
		}

		private void End(string standInText, Action innerAction)
		{
			// A null connection means an earlier Commit or Rollback succeeded, so a second call
			// fails here.
			if (connection == null)
			{
				throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
			}
			try
			{
				if (Inner != null)
				{
					innerAction();
				}
				else
				{
					connection.ExecuteOnStandIn(standInText);
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw SqlException.From(ex);
			}
			// Reached only on success: after a failed commit or rollback the transaction stays
			// usable for another attempt.
			connection = null;
		}
	}
}

/*
 * Runs commands on a SqlConnection along one of two paths. When connection.Inner is null, the text
 * and parameter name/value pairs go to connection.ExecuteOnStandIn and its response is answered
 * directly. Otherwise a System.Data.SqlClient command is built for each call from this command's
 * settings and parameters, run and disposed, unless a reader keeps it. Output values are copied
 * back by position, and SqlClient errors are rethrown as this library's SqlException. The
 * connection must be set and open before any Execute call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SqlServer.StandIn;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// A command sent over a SqlConnection: to the server through System.Data.SqlClient, or to the
	/// stand-in, which logs it and answers from its data file.
	/// </summary>
	public class SqlCommand : DbCommand, ICloneable
	{
		private string commandText = string.Empty;
		/// <summary>
		/// Only the inner SqlClient command receives this timeout; ExecuteOnStandIn is not given
		/// it.
		/// </summary>
		private int commandTimeout = 30;
		private CommandType commandType = CommandType.Text;
		private SqlConnection connection;
		private SqlTransaction transaction;
		private readonly SqlParameterCollection parameters = new SqlParameterCollection();
		/// <summary>
		/// The inner command during an Execute call, for Cancel; every finally block clears it.
		/// </summary>
		private System.Data.SqlClient.SqlCommand running;

		public SqlCommand()
		{
		}

		public SqlCommand(string commandText)
		{
			CommandText = commandText;
		}

		public SqlCommand(string commandText, SqlConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public SqlCommand(string commandText, SqlConnection connection, SqlTransaction transaction)
		{
			CommandText = commandText;
			Connection = connection;
			Transaction = transaction;
		}

		public override string CommandText
		{
			get { return commandText; }
			// Null is stored as an empty string, so CommandText never returns null.
			set { commandText = value ?? string.Empty; }
		}

		public override int CommandTimeout
		{
			get { return commandTimeout; }
			set { commandTimeout = value; }
		}

		public override CommandType CommandType
		{
			get { return commandType; }
			set { commandType = value; }
		}

		public new SqlConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		public new SqlParameterCollection Parameters => parameters;

		public new SqlTransaction Transaction
		{
			get { return transaction; }
			set { transaction = value; }
		}

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		protected override DbConnection DbConnection
		{
			get { return connection; }
			// Setting through the DbCommand base casts, so a connection of another type throws
			// InvalidCastException.
			set { connection = (SqlConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection => parameters;

		protected override DbTransaction DbTransaction
		{
			get { return transaction; }
			set { transaction = (SqlTransaction)value; }
		}

		public override void Cancel()
		{
			// For readers, running is cleared once the reader opens, so Cancel reaches the inner
			// command only while that opening call is under way.
			running?.Cancel();
		}

		public override void Prepare()
		{
		}

		public new SqlParameter CreateParameter()
		{
			return new SqlParameter();
		}

		public new SqlDataReader ExecuteReader()
		{
			return (SqlDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		public new SqlDataReader ExecuteReader(CommandBehavior behavior)
		{
			return (SqlDataReader)ExecuteDbDataReader(behavior);
		}

		/// <exception cref="SqlException">The server (or the stand-in's data) raises an error.</exception>
		public override int ExecuteNonQuery()
		{
			CheckConnection();
			if (connection.Inner == null)
			{
				// On this path output parameters are not updated; only RecordsAffected is
				// returned.
				return connection.ExecuteOnStandIn(commandText, GetParameterValues()).RecordsAffected;
			}
			System.Data.SqlClient.SqlCommand command = CreateInnerCommand();
			try
			{
				running = command;
				int result = command.ExecuteNonQuery();
				CopyOutputParameters(command);
				return result;
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// The finally block still clears running and disposes the inner command.
				throw SqlException.From(ex);
			}
			finally
			{
				running = null;
				command.Dispose();
			}
		}

		/// <summary>
		/// The first column of the first row of the first result set, or null when there is none.
		/// </summary>
		public override object ExecuteScalar()
		{
			CheckConnection();
			if (connection.Inner == null)
			{
				StandInResponse response = connection.ExecuteOnStandIn(commandText, GetParameterValues());
				// Returns null instead of throwing when there is no result set, row or column.
				if (response.ResultSets.Count > 0 && response.ResultSets[0].Rows.Count > 0 && response.ResultSets[0].Columns.Count > 0)
				{
					return response.ResultSets[0].Rows[0][0];
				}
				return null;
			}
			System.Data.SqlClient.SqlCommand command = CreateInnerCommand();
			try
			{
				running = command;
				object result = command.ExecuteScalar();
				CopyOutputParameters(command);
				return result;
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw SqlException.From(ex);
			}
			finally
			{
				running = null;
				command.Dispose();
			}
		}

		public object Clone()
		{
			// The clone shares the connection and transaction but gets its own parameter list
			// filled via SqlParameter.Clone, so adding or removing parameters on it leaves the
			// original's list alone.
			var clone = new SqlCommand(commandText, connection, transaction)
			{
				CommandTimeout = commandTimeout,
				CommandType = commandType,
				UpdatedRowSource = UpdatedRowSource
			};
			foreach (SqlParameter parameter in parameters)
			{
				clone.Parameters.Add((SqlParameter)parameter.Clone());
			}
			return clone;
		}

		protected override DbParameter CreateDbParameter()
		{
			return CreateParameter();
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			CheckConnection();
			if (connection.Inner == null)
			{
				return new SqlDataReader(this, connection.ExecuteOnStandIn(commandText, GetParameterValues()), behavior);
			}
			System.Data.SqlClient.SqlCommand command = CreateInnerCommand();
			try
			{
				running = command;
				// The connection is closed by this reader, not by System.Data.SqlClient, so that
				// this connection's state follows.
				System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
				// On success the inner command is not disposed here; it goes to the reader with
				// the caller's unmasked behavior, including any CloseConnection flag.
				return new SqlDataReader(this, reader, command, behavior);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// The command is disposed here only because no reader took it.
				command.Dispose();
				throw SqlException.From(ex);
			}
			finally
			{
				running = null;
			}
		}

		/// <summary>
		/// Copies the values of output and return parameters back once a command has run.
		/// </summary>
		internal void CopyOutputParameters(System.Data.SqlClient.SqlCommand command)
		{
			// Parameters match by index, relying on CreateInnerCommand's order. With three
			// parameters where only index 2 is Output, only parameters[2].Value is overwritten.
			for (int i = 0; i < parameters.Count && i < command.Parameters.Count; i++)
			{
				if (parameters[i].Direction != ParameterDirection.Input)
				{
					parameters[i].Value = command.Parameters[i].Value;
				}
			}
		}

		private void CheckConnection()
		{
			if (connection == null)
			{
				throw new InvalidOperationException("The command has no connection.");
			}
			// Any state but Open, such as Closed or Connecting, is refused before anything is
			// built or sent.
			if (connection.State != ConnectionState.Open)
			{
				throw new InvalidOperationException("The command requires an open connection; the connection's current state is " + connection.State + ".");
			}
		}

		private System.Data.SqlClient.SqlCommand CreateInnerCommand()
		{
			// transaction?.Inner leaves the inner command without a transaction when none is set.
			var command = new System.Data.SqlClient.SqlCommand(commandText, connection.Inner)
			{
				CommandTimeout = commandTimeout,
				CommandType = commandType,
				Transaction = transaction?.Inner
			};
			foreach (SqlParameter parameter in parameters)
			{
				command.Parameters.Add(parameter.ToInner());
			}
			return command;
		}

		private List<KeyValuePair<string, object>> GetParameterValues()
		{
			// Names and values go to ExecuteOnStandIn in collection order; direction and type are
			// not passed.
			var values = new List<KeyValuePair<string, object>>(parameters.Count);
			foreach (SqlParameter parameter in parameters)
			{
				values.Add(new KeyValuePair<string, object>(parameter.ParameterName, parameter.Value));
			}
			return values;
		}
	}
}

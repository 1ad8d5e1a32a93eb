using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SqlServer.StandIn;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// A connection to SQL Server. For a server it hands on to System.Data.SqlClient; when the
	/// Data Source reads "standin:&lt;path of a data file&gt;" it opens the SQL Server stand-in of
	/// stubs/SqlServer on that file instead (the path may be relative to the current directory).
	/// </summary>
	public class SqlConnection : DbConnection, ICloneable
	{
		/// <summary>
		/// The Data Source prefix that names a stand-in data file.
		/// </summary>
		public const string StandInPrefix = "standin:";

		private string connectionString = string.Empty;
		private ConnectionState state = ConnectionState.Closed;
		private System.Data.SqlClient.SqlConnection inner;
		private StandInServer standIn;
		private string database = string.Empty;

		public SqlConnection()
		{
		}

		public SqlConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Info messages the server sends while commands run (PRINT, SET STATISTICS output).
		/// </summary>
		public event SqlInfoMessageEventHandler InfoMessage;

		/// <exception cref="InvalidOperationException">The connection is open.</exception>
		public override string ConnectionString
		{
			get
			{
				return connectionString;
			}
			set
			{
				if (state != ConnectionState.Closed)
				{
					throw new InvalidOperationException("The ConnectionString property cannot be changed while the connection is open.");
				}
				connectionString = value ?? string.Empty;
			}
		}

		/// <summary>
		/// The password the connection string carries.
		/// </summary>
		public string Password => new SqlConnectionStringBuilder(connectionString).Password;

		public override string Database
		{
			get
			{
				if (inner != null)
				{
					return inner.Database;
				}
				if (standIn != null)
				{
					return database;
				}
				return new SqlConnectionStringBuilder(connectionString).InitialCatalog;
			}
		}

		public override string DataSource => new SqlConnectionStringBuilder(connectionString).DataSource;

		/// <summary>
		/// The server version as the server reports it; empty for the stand-in, which reports its
		/// version only through the queries its data file answers.
		/// </summary>
		public override string ServerVersion
		{
			get
			{
				if (state != ConnectionState.Open)
				{
					throw new InvalidOperationException("Invalid operation. The connection is closed.");
				}
				return inner != null ? inner.ServerVersion : string.Empty;
			}
		}

		public override ConnectionState State => state;

		/// <summary>
		/// True when the connection is (or will be, once open) on the stand-in.
		/// </summary>
		public bool IsStandIn => GetStandInDataFile(new SqlConnectionStringBuilder(connectionString).DataSource) != null;

		internal System.Data.SqlClient.SqlConnection Inner => inner;

		internal StandInServer StandIn => standIn;

		/// <summary>
		/// The data file a Data Source names, or null when it names a server.
		/// </summary>
		public static string GetStandInDataFile(string dataSource)
		{
			if (dataSource != null && dataSource.Trim().StartsWith(StandInPrefix, StringComparison.OrdinalIgnoreCase))
			{
				return dataSource.Trim().Substring(StandInPrefix.Length).Trim();
			}
			return null;
		}

		/// <exception cref="SqlException">The server or the stand-in's data file cannot be reached.</exception>
		public override void Open()
		{
			if (state == ConnectionState.Open)
			{
				throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
			}
			var builder = new SqlConnectionStringBuilder(connectionString);
			string dataFile = GetStandInDataFile(builder.DataSource);
			if (dataFile != null)
			{
				try
				{
					standIn = StandInServer.Open(dataFile);
				}
				catch (Exception ex) when (ex is System.IO.IOException || ex is StandInFormatException || ex is UnauthorizedAccessException || ex is ArgumentException)
				{
					throw new SqlException(ex.Message, new[] { new SqlError(0, 0, 20, builder.DataSource, ex.Message, string.Empty, 0) }, ex);
				}
				database = builder.InitialCatalog;
			}
			else
			{
				var connection = new System.Data.SqlClient.SqlConnection(connectionString);
				connection.InfoMessage += OnInnerInfoMessage;
				try
				{
					connection.Open();
				}
				catch (System.Data.SqlClient.SqlException ex)
				{
					connection.Dispose();
					throw SqlException.From(ex);
				}
				inner = connection;
			}
			SetState(ConnectionState.Open);
		}

		public override void Close()
		{
			if (inner != null)
			{
				inner.InfoMessage -= OnInnerInfoMessage;
				inner.Dispose();
				inner = null;
			}
			standIn = null;
			database = string.Empty;
			if (state != ConnectionState.Closed)
			{
				SetState(ConnectionState.Closed);
			}
		}

		/// <summary>
		/// Switches to another database; on the stand-in this sends "USE [name]" like any command.
		/// </summary>
		public override void ChangeDatabase(string databaseName)
		{
			CheckOpen();
			if (inner != null)
			{
				try
				{
					inner.ChangeDatabase(databaseName);
				}
				catch (System.Data.SqlClient.SqlException ex)
				{
					throw SqlException.From(ex);
				}
				return;
			}
			using (SqlCommand command = CreateCommand())
			{
				command.CommandText = "USE [" + databaseName.Replace("]", "]]") + "]";
				command.ExecuteNonQuery();
			}
			database = databaseName;
		}

		public new SqlCommand CreateCommand()
		{
			return new SqlCommand { Connection = this };
		}

		public new SqlTransaction BeginTransaction()
		{
			return (SqlTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
		}

		public new SqlTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			return (SqlTransaction)BeginDbTransaction(isolationLevel);
		}

		public object Clone()
		{
			return new SqlConnection(connectionString);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			CheckOpen();
			if (inner != null)
			{
				try
				{
					return new SqlTransaction(this, inner.BeginTransaction(isolationLevel), isolationLevel);
				}
				catch (System.Data.SqlClient.SqlException ex)
				{
					throw SqlException.From(ex);
				}
			}
			SqlTransaction transaction = new SqlTransaction(this, null, isolationLevel);
			ExecuteOnStandIn("BEGIN TRANSACTION");
			return transaction;
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		internal void CheckOpen()
		{
			if (state != ConnectionState.Open)
			{
				throw new InvalidOperationException("The connection is not open.");
			}
		}

		/// <summary>
		/// Sends a command to the stand-in: logs it, sends the entry's info messages and raises its
		/// error.
		/// </summary>
		internal StandInResponse ExecuteOnStandIn(string commandText, IEnumerable<KeyValuePair<string, object>> parameters = null)
		{
			StandInResponse response = standIn.Execute(commandText, parameters);
			foreach (string message in response.Messages)
			{
				OnInfoMessage(new SqlInfoMessageEventArgs(message));
			}
			StandInError error = response.Error;
			if (error != null)
			{
				string server = new SqlConnectionStringBuilder(connectionString).DataSource;
				throw new SqlException(error.Message, new[] { new SqlError(error.Number, 1, error.Class, server, error.Message, string.Empty, 1) }, null);
			}
			return response;
		}

		private void OnInnerInfoMessage(object sender, System.Data.SqlClient.SqlInfoMessageEventArgs e)
		{
			OnInfoMessage(new SqlInfoMessageEventArgs(e.Message));
		}

		private void OnInfoMessage(SqlInfoMessageEventArgs e)
		{
			InfoMessage?.Invoke(this, e);
		}

		private void SetState(ConnectionState newState)
		{
			ConnectionState original = state;
			state = newState;
			OnStateChange(new StateChangeEventArgs(original, newState));
		}
	}
}

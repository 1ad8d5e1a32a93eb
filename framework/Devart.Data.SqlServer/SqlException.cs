using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.Serialization;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// A server error raised by a command or by opening a connection. Number, Class and State are
	/// those of the first error.
	/// </summary>
	[Serializable]
	public sealed class SqlException : DbException
	{
		[NonSerialized]
		private readonly SqlErrorCollection errors;

		internal SqlException(string message, IList<SqlError> errors, Exception innerException)
			: base(message, innerException)
		{
			this.errors = new SqlErrorCollection(errors);
			if (errors.Count > 0)
			{
				Number = errors[0].Number;
				Class = errors[0].Class;
				State = errors[0].State;
				Procedure = errors[0].Procedure;
				LineNumber = errors[0].LineNumber;
				Server = errors[0].Server;
			}
		}

		private SqlException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			errors = new SqlErrorCollection(new SqlError[0]);
		}

		/// <summary>
		/// The errors the server sent.
		/// </summary>
		public SqlErrorCollection Errors => errors;

		/// <summary>
		/// The number of the first error.
		/// </summary>
		public int Number { get; }

		/// <summary>
		/// The severity class of the first error.
		/// </summary>
		public byte Class { get; }

		public byte State { get; }

		public string Procedure { get; }

		public int LineNumber { get; }

		public string Server { get; }

		public override int ErrorCode => Number;

		/// <summary>
		/// Turns a System.Data.SqlClient error into this provider's exception.
		/// </summary>
		internal static SqlException From(System.Data.SqlClient.SqlException ex)
		{
			var list = new List<SqlError>();
			foreach (System.Data.SqlClient.SqlError e in ex.Errors)
			{
				list.Add(new SqlError(e.Number, e.State, e.Class, e.Server, e.Message, e.Procedure, e.LineNumber));
			}
			return new SqlException(ex.Message, list, ex);
		}
	}
}

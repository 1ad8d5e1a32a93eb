using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Devart.Data.SqlServer.SqlTypes;
using SqlServer.StandIn;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// Reads the result sets of a SqlCommand: from System.Data.SqlClient for a server, or from the
	/// rows of the stand-in entry that answered.
	/// </summary>
	public class SqlDataReader : DbDataReader
	{
		private readonly SqlCommand command;
		private readonly CommandBehavior behavior;
		private readonly DbDataReader inner;
		private readonly System.Data.SqlClient.SqlCommand innerCommand;
		private readonly StandInResponse response;
		private int resultIndex;
		private bool closed;

		internal SqlDataReader(SqlCommand command, System.Data.SqlClient.SqlDataReader reader, System.Data.SqlClient.SqlCommand innerCommand, CommandBehavior behavior)
		{
			this.command = command;
			this.behavior = behavior;
			inner = reader;
			this.innerCommand = innerCommand;
		}

		internal SqlDataReader(SqlCommand command, StandInResponse response, CommandBehavior behavior)
		{
			this.command = command;
			this.behavior = behavior;
			this.response = response;
			if (response.ResultSets.Count > 0)
			{
				var tables = new DataTable[response.ResultSets.Count];
				for (int i = 0; i < tables.Length; i++)
				{
					tables[i] = ToTable(response.ResultSets[i]);
				}
				inner = new DataTableReader(tables);
			}
		}

		public override int Depth => 0;

		public override int FieldCount
		{
			get
			{
				CheckOpen();
				return inner != null ? inner.FieldCount : 0;
			}
		}

		public override bool HasRows => inner != null && inner.HasRows;

		public override bool IsClosed => closed;

		public override int RecordsAffected => response != null ? response.RecordsAffected : inner.RecordsAffected;

		public override object this[int ordinal] => GetValue(ordinal);

		public override object this[string name] => GetValue(GetOrdinal(name));

		public override bool Read()
		{
			CheckOpen();
			if (inner == null)
			{
				return false;
			}
			try
			{
				return inner.Read();
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw SqlException.From(ex);
			}
		}

		public override bool NextResult()
		{
			CheckOpen();
			if (inner == null)
			{
				return false;
			}
			try
			{
				bool next = inner.NextResult();
				if (next)
				{
					resultIndex++;
				}
				return next;
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw SqlException.From(ex);
			}
		}

		public override void Close()
		{
			if (closed)
			{
				return;
			}
			closed = true;
			if (inner != null)
			{
				inner.Close();
			}
			if (innerCommand != null)
			{
				command.CopyOutputParameters(innerCommand);
				innerCommand.Dispose();
			}
			if ((behavior & CommandBehavior.CloseConnection) != 0)
			{
				command.Connection?.Close();
			}
		}

		public override string GetName(int ordinal)
		{
			CheckRow();
			if (response != null)
			{
				return CurrentColumns()[ordinal].Name;
			}
			return inner.GetName(ordinal);
		}

		/// <exception cref="IndexOutOfRangeException">No column has this name.</exception>
		public override int GetOrdinal(string name)
		{
			CheckRow();
			if (response == null)
			{
				return inner.GetOrdinal(name);
			}
			var columns = CurrentColumns();
			for (int i = 0; i < columns.Count; i++)
			{
				if (string.Equals(columns[i].Name, name, StringComparison.Ordinal))
				{
					return i;
				}
			}
			for (int i = 0; i < columns.Count; i++)
			{
				if (string.Equals(columns[i].Name, name, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			throw new IndexOutOfRangeException(name);
		}

		public override string GetDataTypeName(int ordinal)
		{
			CheckRow();
			if (response != null)
			{
				string name = CurrentColumns()[ordinal].SqlTypeName;
				int paren = name.IndexOf('(');
				return paren >= 0 ? name.Substring(0, paren).Trim() : name;
			}
			return inner.GetDataTypeName(ordinal);
		}

		public override Type GetFieldType(int ordinal)
		{
			CheckRow();
			return inner.GetFieldType(ordinal);
		}

		public override DataTable GetSchemaTable()
		{
			CheckOpen();
			if (inner == null)
			{
				return null;
			}
			DataTable table = inner.GetSchemaTable();
			if (response != null && table != null)
			{
				// As System.Data.SqlClient gives it: the column's own name, its SQL type name and
				// its provider type (the SqlType value).
				var columns = CurrentColumns();
				if (!table.Columns.Contains("DataTypeName"))
				{
					table.Columns.Add("DataTypeName", typeof(string));
				}
				for (int i = 0; i < table.Rows.Count && i < columns.Count; i++)
				{
					table.Rows[i]["ColumnName"] = columns[i].Name;
					table.Rows[i]["BaseColumnName"] = columns[i].Name;
					table.Rows[i]["DataTypeName"] = GetDataTypeName(i);
					SqlType? sqlType = ToSqlType(GetDataTypeName(i));
					if (sqlType.HasValue)
					{
						table.Rows[i]["ProviderType"] = (int)sqlType.Value;
					}
				}
			}
			return table;
		}

		/// <summary>
		/// The value of a column as a SQL type: binary values come as SqlBinary; other values as
		/// GetValue reads them (System.Data.SqlTypes values for a server).
		/// </summary>
		public virtual object GetSqlValue(int ordinal)
		{
			CheckRow();
			if (response == null)
			{
				object value = ((System.Data.SqlClient.SqlDataReader)inner).GetSqlValue(ordinal);
				if (value is System.Data.SqlTypes.SqlBinary binary)
				{
					return binary.IsNull ? SqlBinary.Null : new SqlBinary(binary.Value);
				}
				return value;
			}
			if (GetFieldType(ordinal) == typeof(byte[]))
			{
				return inner.IsDBNull(ordinal) ? SqlBinary.Null : new SqlBinary((byte[])inner.GetValue(ordinal));
			}
			return inner.GetValue(ordinal);
		}

		/// <summary>
		/// The value converted to bool, as the callers read flags of any integer type (a tinyint, a
		/// CASE result); the other numeric getters convert the same way.
		/// </summary>
		public override bool GetBoolean(int ordinal) => Convert.ToBoolean(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		public override byte GetByte(int ordinal) => Convert.ToByte(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => Inner().GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

		public override char GetChar(int ordinal) => Inner().GetChar(ordinal);

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => Inner().GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

		public override DateTime GetDateTime(int ordinal) => Inner().GetDateTime(ordinal);

		/// <summary>
		/// The value of the named column as a date and time.
		/// </summary>
		public DateTime GetDateTime(string name) => GetDateTime(GetOrdinal(name));

		public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		public override double GetDouble(int ordinal) => Convert.ToDouble(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		public override float GetFloat(int ordinal) => Convert.ToSingle(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		public override Guid GetGuid(int ordinal) => Inner().GetGuid(ordinal);

		public override short GetInt16(int ordinal) => Convert.ToInt16(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		public override int GetInt32(int ordinal) => Convert.ToInt32(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		public override long GetInt64(int ordinal) => Convert.ToInt64(Inner().GetValue(ordinal), System.Globalization.CultureInfo.InvariantCulture);

		/// <summary>
		/// The value as text, as the provider gives it whatever the column's type: null for a null
		/// value, the invariant text of a value of another type (a number, a date).
		/// </summary>
		public override string GetString(int ordinal)
		{
			object value = Inner().GetValue(ordinal);
			if (value == null || value is DBNull)
			{
				return null;
			}
			return value as string ?? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public override object GetValue(int ordinal) => Inner().GetValue(ordinal);

		/// <summary>
		/// The value of the named column.
		/// </summary>
		public object GetValue(string name) => GetValue(GetOrdinal(name));

		public override int GetValues(object[] values) => Inner().GetValues(values);

		public override bool IsDBNull(int ordinal) => Inner().IsDBNull(ordinal);

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this, (behavior & CommandBehavior.CloseConnection) != 0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		private static DataTable ToTable(StandInResultSet resultSet)
		{
			var table = new DataTable();
			table.Locale = System.Globalization.CultureInfo.InvariantCulture;
			// Column names in a result set need be neither unique nor given, so the table uses
			// its own names and this reader answers names from the result set.
			for (int i = 0; i < resultSet.Columns.Count; i++)
			{
				table.Columns.Add("c" + i.ToString(System.Globalization.CultureInfo.InvariantCulture), resultSet.Columns[i].DataType);
			}
			foreach (object[] row in resultSet.Rows)
			{
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>
		/// The SqlType of a SQL type name, or null for a name without one.
		/// </summary>
		private static SqlType? ToSqlType(string sqlTypeName)
		{
			switch (sqlTypeName)
			{
				case "numeric":
					return SqlType.Decimal;
				case "sysname":
					return SqlType.NVarChar;
				case "sql_variant":
					return SqlType.Variant;
				case "rowversion":
					return SqlType.Timestamp;
			}
			if (Enum.TryParse(sqlTypeName, true, out SqlType sqlType) && Enum.IsDefined(typeof(SqlType), sqlType))
			{
				return sqlType;
			}
			return null;
		}

		private System.Collections.Generic.IList<StandInColumn> CurrentColumns()
		{
			return response.ResultSets[resultIndex].Columns;
		}

		private DbDataReader Inner()
		{
			CheckRow();
			return inner;
		}

		private void CheckOpen()
		{
			if (closed)
			{
				throw new InvalidOperationException("Invalid attempt to call a method when the reader is closed.");
			}
		}

		private void CheckRow()
		{
			CheckOpen();
			if (inner == null)
			{
				throw new IndexOutOfRangeException("The result has no columns.");
			}
		}
	}
}

/*
 * Holds a command parameter's settings in its own fields and builds a fresh System.Data.SqlClient
 * parameter from them whenever ToInner is called. SqlType and DbType share one rule: at most one
 * of them is stored, and setting either clears the other. When neither is stored, both getters
 * build an inner parameter and read the type that SqlClient infers from Value. Clone copies the
 * fields directly, so the copy keeps an inferred type unset rather than fixing it.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// A command parameter. Its SqlType, when set, is handed on to System.Data.SqlClient as the
	/// SqlDbType of the same value.
	/// </summary>
	public sealed class SqlParameter : DbParameter, ICloneable
	{
		private string parameterName = string.Empty;
		/// <summary>
		/// At most one of sqlType and dbType holds a value. When both are null, the type is
		/// inferred from Value on each read.
		/// </summary>
		private SqlType? sqlType;
		private DbType? dbType;
		private ParameterDirection direction = ParameterDirection.Input;
		private string sourceColumn = string.Empty;
		private DataRowVersion sourceVersion = DataRowVersion.Current;

		public SqlParameter()
		{
		}

		public SqlParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		public SqlParameter(string parameterName, SqlType sqlType)
		{
			ParameterName = parameterName;
			SqlType = sqlType;
		}

		public override string ParameterName
		{
			get { return parameterName; }
			// A null name is stored as the empty string, so ParameterName and ToString never
			// return null.
			set { parameterName = value ?? string.Empty; }
		}

		public override object Value { get; set; }

		/// <summary>
		/// The SQL Server type; when not set it is inferred from the value as System.Data.SqlClient
		/// does.
		/// </summary>
		public SqlType SqlType
		{
			get
			{
				if (sqlType.HasValue)
				{
					return sqlType.Value;
				}
				// The inner parameter gets no SqlDbType here, so SqlClient infers it from Value.
				// The result is cast by numeric value, because SqlType values are taken to match
				// SqlDbType values one for one.
				return (SqlType)ToInner().SqlDbType;
			}
			set
			{
				sqlType = value;
				// DbType is cleared so that ToInner applies only the SqlType.
				dbType = null;
			}
		}

		public override DbType DbType
		{
			get
			{
				if (dbType.HasValue)
				{
					return dbType.Value;
				}
				// This infers the type the same way as SqlType, but reads SqlClient's DbType
				// instead.
				return ToInner().DbType;
			}
			set
			{
				dbType = value;
				// SqlType is cleared so that ToInner applies only the DbType.
				sqlType = null;
			}
		}

		public override ParameterDirection Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public override bool IsNullable { get; set; }

		public override int Size { get; set; }

		public override byte Precision { get; set; }

		public override byte Scale { get; set; }

		public override string SourceColumn
		{
			get { return sourceColumn; }
			set { sourceColumn = value ?? string.Empty; }
		}

		public override bool SourceColumnNullMapping { get; set; }

		public override DataRowVersion SourceVersion
		{
			get { return sourceVersion; }
			set { sourceVersion = value; }
		}

		public override void ResetDbType()
		{
			dbType = null;
			// After a reset, both type getters fall back to inferring from Value again.
			sqlType = null;
		}

		public object Clone()
		{
			// Value is copied as a reference, so the clone and the original share the same value
			// object.
			return new SqlParameter
			{
				parameterName = parameterName,
				sqlType = sqlType,
				dbType = dbType,
				Value = Value,
				direction = direction,
				IsNullable = IsNullable,
				Size = Size,
				Precision = Precision,
				Scale = Scale,
				sourceColumn = sourceColumn,
				SourceColumnNullMapping = SourceColumnNullMapping,
				sourceVersion = sourceVersion
			};
		}

		public override string ToString()
		{
			return parameterName;
		}

		/// <summary>
		/// The System.Data.SqlClient parameter this one hands on as.
		/// </summary>
		internal System.Data.SqlClient.SqlParameter ToInner()
		{
			// A new inner parameter is built on every call, so changes made to it never reach this
			// object. A null Value is sent as DBNull.Value.
			var p = new System.Data.SqlClient.SqlParameter
			{
				ParameterName = parameterName,
				Value = Value ?? DBNull.Value,
				Direction = direction,
				IsNullable = IsNullable,
				Size = Size,
				Precision = Precision,
				Scale = Scale,
				SourceColumn = sourceColumn,
				SourceColumnNullMapping = SourceColumnNullMapping,
				SourceVersion = sourceVersion
			};
			// When neither type is stored, no type is assigned, and SqlClient decides it from
			// Value.
			if (sqlType.HasValue)
			{
				p.SqlDbType = (SqlDbType)sqlType.Value;
			}
			else if (dbType.HasValue)
			{
				p.DbType = dbType.Value;
			}
			return p;
		}
	}
}

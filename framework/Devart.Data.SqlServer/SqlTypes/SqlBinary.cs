using System;

namespace Devart.Data.SqlServer.SqlTypes
{
	/// <summary>
	/// A binary value as SqlDataReader.GetSqlValue returns it for binary, varbinary, image and
	/// timestamp columns; a NULL has no value.
	/// </summary>
	public struct SqlBinary
	{
		private readonly byte[] value;

		/// <summary>
		/// The NULL binary value.
		/// </summary>
		public static readonly SqlBinary Null = new SqlBinary(null);

		public SqlBinary(byte[] value)
		{
			this.value = value;
		}

		/// <summary>
		/// True for a NULL value.
		/// </summary>
		public bool IsNull => value == null;

		/// <summary>
		/// The bytes of the value.
		/// </summary>
		/// <exception cref="InvalidOperationException">The value is NULL.</exception>
		public byte[] Value
		{
			get
			{
				if (value == null)
				{
					throw new InvalidOperationException("Data is Null. This method or property cannot be called on Null values.");
				}
				return value;
			}
		}
	}
}

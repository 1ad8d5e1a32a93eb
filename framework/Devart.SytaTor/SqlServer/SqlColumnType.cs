using Devart.Data.SqlServer;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// SQL Server's column types.
	/// </summary>
	public static class SqlColumnType
	{
		/// <summary>
		/// The type's name as a script writes it, lower case (e.g. "nvarchar", "datetime2").
		/// </summary>
		public static string GetTypeName(SqlType type)
		{
			switch (type)
			{
				case SqlType.Variant:
					return "sql_variant";
				case SqlType.Udt:
					return "udt";
				case SqlType.Structured:
					return "table";
				default:
					return type.ToString().ToLowerInvariant();
			}
		}
	}
}

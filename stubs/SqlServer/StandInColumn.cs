// Stands in for SQL Server, which cannot run here (see StandInServer).
using System;

namespace SqlServer.StandIn
{
	/// <summary>
	/// A column of a result set in a stand-in data file: its name, the SQL type name it is
	/// declared with and the .NET type its values are read as.
	/// </summary>
	public sealed class StandInColumn
	{
		internal StandInColumn(string name, string sqlTypeName, Type dataType)
		{
			Name = name;
			SqlTypeName = sqlTypeName;
			DataType = dataType;
		}

		/// <summary>
		/// The column name; empty for an unnamed column.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// The SQL type name as the data file gives it, in lower case (e.g. "nvarchar").
		/// </summary>
		public string SqlTypeName { get; }

		/// <summary>
		/// The .NET type of the column's values.
		/// </summary>
		public Type DataType { get; }
	}
}

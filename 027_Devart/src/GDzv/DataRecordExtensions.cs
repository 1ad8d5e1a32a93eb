namespace GDzv {
using System;
using System.Data;

/// <summary>
/// Reads the columns of a data record by name.
/// </summary>
internal static class DataRecordExtensions
{
	/// <summary>
	/// Returns the string value of the named column; null for a database null.
	/// </summary>
	public static string GetString(this IDataRecord record, string name)
	{
		object value = record[name];
		return value == null || value is DBNull ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Returns the Guid value of the named column; Guid.Empty for a database null.
	/// </summary>
	public static Guid GetGuid(this IDataRecord record, string name)
	{
		object value = record[name];
		if (value == null || value is DBNull)
		{
			return Guid.Empty;
		}
		return value is Guid ? (Guid)value : new Guid(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
	}
}
}

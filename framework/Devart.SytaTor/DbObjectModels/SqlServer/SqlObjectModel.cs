using System;
using System.Collections.Generic;

namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a SQL Server object of a kind that has no model class of its own: the
	/// catalogue row it was read from, by column name.
	/// </summary>
	public class SqlObjectModel : DbObjectModel
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public SqlObjectModel(ObjectModelName name, DbObjectType objectType, ILocation location)
			: base(name, objectType, location)
		{
		}

		/// <summary>
		/// The row's values by column name (null for a null).
		/// </summary>
		public IDictionary<string, object> Values
		{
			get { return values; }
		}

		/// <summary>
		/// The row's value of the column converted to text; null when the row has no such value.
		/// </summary>
		public string GetText(string column)
		{
			object value;
			return values.TryGetValue(column, out value) && value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : null;
		}
	}
}

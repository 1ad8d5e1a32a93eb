using System;
using System.Collections.Generic;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// The data type of a column, parameter or function result.
	/// </summary>
	public class DataTypeInfo
	{
		private static readonly HashSet<string> DateTimeTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"time", "date", "datetime", "datetime2", "smalldatetime", "datetimeoffset"
		};

		public DataTypeInfo(string name)
		{
			Name = name;
		}

		/// <summary>
		/// The type's name as the server gives it (int, nvarchar, datetime2 ...).
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Whether the type holds a date, a time or both.
		/// </summary>
		public bool IsDateTimeType
		{
			get { return Name != null && DateTimeTypes.Contains(Name); }
		}

		public override string ToString()
		{
			return Name;
		}
	}
}

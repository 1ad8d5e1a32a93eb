namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a SQL Server data type as a column or parameter uses it: the type's name,
	/// its length, precision and scale, and whether it is a user type.
	/// </summary>
	public class SqlDataTypeModel : DbObjectModel
	{
		public SqlDataTypeModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.DataType, location)
		{
		}

		public int Length { get; set; }

		public int Precision { get; set; }

		public int Scale { get; set; }

		public bool IsUserDefined { get; set; }

		/// <summary>
		/// True when an xml column holds documents (not fragments).
		/// </summary>
		public bool IsXmlDocument { get; set; }

		/// <summary>
		/// The type as a declaration shows it, e.g. "nvarchar(50)", "decimal(10, 2)", "varchar(max)",
		/// "datetime2(3)".
		/// </summary>
		public override string ToString()
		{
			switch ((Name ?? string.Empty).ToLowerInvariant())
			{
				case "char":
				case "varchar":
				case "nchar":
				case "nvarchar":
				case "binary":
				case "varbinary":
					return Name + "(" + (Length == -1 ? "max" : Length.ToString(System.Globalization.CultureInfo.InvariantCulture)) + ")";
				case "decimal":
				case "numeric":
					return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}({1}, {2})", Name, Precision, Scale);
				case "datetime2":
				case "time":
				case "datetimeoffset":
					return Name + "(" + Scale.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
				default:
					return Name;
			}
		}
	}
}

using Devart.Data.SqlServer;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// SQL Server's column types: a column's type by its name and size, and the names of the
	/// provider's types.
	/// </summary>
	public class SqlColumnType : DbColumnType
	{
		/// <summary>
		/// name is the type's name (sys.types), length the size in characters (in bytes for
		/// the binary types; -1 for max).
		/// </summary>
		public SqlColumnType(string name, int length)
			: base(name)
		{
			Length = length;
		}

		public int Length { get; private set; }

		public override bool IsNumeric
		{
			get
			{
				switch (Name)
				{
					case "bigint":
					case "int":
					case "smallint":
					case "tinyint":
					case "bit":
					case "decimal":
					case "numeric":
					case "money":
					case "smallmoney":
					case "float":
					case "real":
						return true;
					default:
						return false;
				}
			}
		}

		public override bool IsString
		{
			get { return Name == "char" || Name == "varchar" || Name == "nchar" || Name == "nvarchar"; }
		}

		public override bool IsText
		{
			get { return Name == "text" || Name == "ntext"; }
		}

		public override bool IsBinary
		{
			get { return Name == "binary" || Name == "varbinary" || Name == "image"; }
		}

		/// <summary>
		/// geography and geometry.
		/// </summary>
		public bool IsSpatial
		{
			get { return Name == "geography" || Name == "geometry"; }
		}

		/// <summary>
		/// The CLR types of the server (hierarchyid) and user-defined CLR types.
		/// </summary>
		public bool IsClr
		{
			get { return Name == "hierarchyid" || Name == "udt"; }
		}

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

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
	/// <summary>
	/// A column of the trace grid: the field name, the caption shown and the XE data type.
	/// </summary>
	internal class ColumnInfo
	{
		public ColumnInfo(string name, string caption, DataType type)
		{
			Name = name;
			Caption = caption;
			Type = type;
		}

		/// <summary>
		/// A column restored by name (a saved session's trace columns): the caption is made from the
		/// name; the type is not known.
		/// </summary>
		public ColumnInfo(string name, ProfilerEnvironment environment)
			: this(name, environment.GetObjectCaption(name), null)
		{
		}

		/// <summary>
		/// Gets the field name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets the caption shown in the grid.
		/// </summary>
		public string Caption { get; private set; }

		/// <summary>
		/// Gets the XE data type of the field.
		/// </summary>
		public DataType Type { get; private set; }

		/// <summary>
		/// Gets the type of the column's values: integers as long, floating point as double,
		/// boolean as bool, anything else (text, binary, GUID, XML) as its text.
		/// </summary>
		public System.Type DataType
		{
			get
			{
				string name = Type == null ? null : Type.Name;
				switch (name)
				{
					case "int8":
					case "int16":
					case "int32":
					case "int64":
					case "uint8":
					case "uint16":
					case "uint32":
					case "uint64":
						return typeof(long);
					case "float32":
					case "float64":
						return typeof(double);
					case "boolean":
						return typeof(bool);
					default:
						return typeof(string);
				}
			}
		}

		/// <summary>
		/// Gets the field name.
		/// </summary>
		public string GetName()
		{
			return Name;
		}

		/// <summary>
		/// Gets the key that tells columns apart (the field name).
		/// </summary>
		public string GetKey()
		{
			return Name;
		}
	}
}

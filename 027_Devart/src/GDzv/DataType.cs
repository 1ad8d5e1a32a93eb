namespace GDzv {
using Devart.SytaTor.SqlServer.Trace;
using System;
using System.Data;
using System.Diagnostics;
using Devart.SytaTor.SqlServer.Trace.Template;

/// <summary>
/// Represents the data type of an Extended Events object (event column, action, predicate source or comparator).
/// </summary>
[DebuggerDisplay("{Package}.{Name}")]
internal class DataType
{
	private static readonly string[] integerTypes = { "int8", "int16", "int32", "int64", "uint8", "uint16", "uint32", "uint64" };
	private static readonly string[] floatTypes = { "float32", "float64" };
	private static readonly string[] stringTypes = { "unicode_string", "ansi_string", "unicode_string_ptr", "ansi_string_ptr" };

	internal DataType(XmlType data)
	{
		Devart.Shell.Guard.ArgumentNotNull(data, "data");

		this.Name = data.Name;
		this.Package = data.PackageName;
	}

	internal DataType(IDataRecord reader)
	{
		this.Name = reader["type_name"] as string;
		this.Package = reader["type_package"] as string;
	}

	/// <summary>
	/// Gets the name of the type.
	/// </summary>
	public string Name { get; private set; }

	/// <summary>
	/// Gets the name of the package to which the type belongs.
	/// </summary>
	public string Package { get; private set; }

	/// <summary>
	/// Determines whether a value of the <paramref name="source"/> type can be compared by a comparator of the <paramref name="target"/> type.
	/// </summary>
	public static bool CanCompare(DataType source, DataType target)
	{
		if (source == null || target == null)
		{
			return false;
		}
		if (string.Equals(source.Name, target.Name, StringComparison.OrdinalIgnoreCase))
		{
			return true;
		}
		return IsOneOf(source.Name, integerTypes) && IsOneOf(target.Name, integerTypes)
			|| IsOneOf(source.Name, floatTypes) && (IsOneOf(target.Name, floatTypes) || IsOneOf(target.Name, integerTypes))
			|| IsOneOf(source.Name, integerTypes) && IsOneOf(target.Name, floatTypes)
			|| IsOneOf(source.Name, stringTypes) && IsOneOf(target.Name, stringTypes);
	}

	private static bool IsOneOf(string name, string[] names)
	{
		return Array.IndexOf(names, name) >= 0;
	}

	public override string ToString()
	{
		return this.Name;
	}
}
}

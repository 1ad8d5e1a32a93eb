/*
 * Turns a filter value into a literal for a predicate, and the type name picks the format.
 * Booleans become (1) or (0), and numeric types are parenthesized as they are. String-like types
 * are quoted with embedded quotes doubled, binary data gets a 0x prefix, and unknown types fall
 * back to parentheses.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Filter;
using static Devart.Shell.Guard;
using Devart.SytaTor.SqlServer.Trace;
namespace GDzv;
/// <summary>
/// ComparisonPredicateDeclaration value kept as text and rendered as a literal according to its type name.
/// </summary>
[DebuggerDisplay("{Value} : {Type.Name}")]
internal class PredicateValue : IPredicateDeclaration
{
	private string value;
	private DataType type;
	public string Value
	{
		get
		{
			return value;
		}
		private set
		{
			this.value = value;
		}
	}
	public DataType Type
	{
		get
		{
			return type;
		}
		private set
		{
			type = value;
		}
	}
	internal PredicateValue(string value, DataType type)
	{
		Argument.VerifyNotNull(type, "type");
		ArgumentNotNullOrEmpty(type.Name, "type.Name");
		Value = value;
		Type = type;
	}
	/// <summary>
	/// null becomes an empty string, and other values use the invariant culture, so 1.5 is written
	/// "1.5" whatever the user's locale.
	/// </summary>
	internal PredicateValue(object value, DataType type)
		: this((value == null) ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture), type)
	{
	}
	internal PredicateValue(int value, DataType type)
		: this(value.ToString(), type)
	{
	}
	void IPredicateDeclaration.ToString(StringBuilder sb)
	{
		if (Type == null)
		{
			throw new InvalidOperationException("The type of predicate value is unknown.");
		}
		string name = Type.Name;
		switch (name)
		{
		// Only "true" in any case or "1" gives (1); every other text, including an empty one,
		// gives (0).
		case "boolean":
		{
			if (!string.Equals(Value, "true", StringComparison.OrdinalIgnoreCase) && !string.Equals(Value, "1", StringComparison.OrdinalIgnoreCase))
			{
				sb.Append("(0)");
			}
			else
			{
				sb.Append("(1)");
			}
			break;
		}
		case "activity_id":
		case "activity_id_xfer":
		case "cpu_cycle":
		case "float32":
		case "float64":
		case "int8":
		case "int16":
		case "int32":
		case "int64":
		case "ptr":
		case "uint8":
		case "uint16":
		case "uint32":
		case "uint64":
			// The text is inserted without quoting or checks, so "42" becomes "(42)".
			sb.Append('(').Append(Value).Append(')');
			break;
		case "guid":
		case "char":
		case "filetime":
		case "ansi_string":
		case "sos_context":
		case "callstack":
		case "ansi_string_ptr":
		case "guid_ptr":
			// Single quotes inside are doubled, so it's becomes 'it''s'.
			sb.Append('\'');
			EscapedAppend(Value, '\'', sb);
			sb.Append('\'');
			break;
		case "binary_data":
			// Empty or blank text gives just "0x", "0xFF" is kept as it is, and "FF" becomes
			// "0xFF".
			if (string.IsNullOrWhiteSpace(Value))
			{
				sb.Append("0x");
			}
			else if (Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				sb.Append(Value);
			}
			else
			{
				sb.Append("0x").Append(Value);
			}
			break;
		case "unicode_string":
		case "unicode_string_ptr":
		case "wchar":
		case "xml":
			// The N prefix marks a Unicode literal; escaping works as in the quoted case above.
			sb.Append("N'");
			EscapedAppend(Value, '\'', sb);
			sb.Append('\'');
			break;
		default:
			sb.Append('(').Append(Value).Append(')');
			break;
		}
	}
	/// <summary>
	/// Appends text while doubling every escapedChar; a null text appends nothing, so a quoted null
	/// value renders as ''.
	/// </summary>
	internal static void EscapedAppend(string text, char escapedChar, StringBuilder sb)
	{
		if (text == null)
		{
			return;
		}
		foreach (char ch in text)
		{
			sb.Append(ch);
			if (escapedChar == ch)
			{
				sb.Append(ch);
			}
		}
	}
}

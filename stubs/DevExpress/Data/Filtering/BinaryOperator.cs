// Replaces DevExpress.Data.Filtering.BinaryOperator (DevExpress, which cannot be had here): compares
// a row's member with a value.
using System;

namespace DevExpress.Data.Filtering
{
	public class BinaryOperator : CriteriaOperator
	{
		public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
		{
			PropertyName = propertyName;
			Value = value;
			OperatorType = type;
		}

		public string PropertyName { get; private set; }

		public object Value { get; private set; }

		public BinaryOperatorType OperatorType { get; private set; }

		/// <summary>
		/// The condition as text: "[Property] = Value" (strings quoted).
		/// </summary>
		public override string ToString()
		{
			string value = Value is string ? "'" + ((string)Value).Replace("'", "''") + "'" : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
			return "[" + PropertyName + "] " + Symbols[(int)OperatorType] + " " + value;
		}

		/// <summary>
		/// Reads the text ToString writes; null for any other text.
		/// </summary>
		public static BinaryOperator Parse(string text)
		{
			System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(text ?? string.Empty, @"^\s*\[([^\]]+)\]\s*(<>|>=|<=|=|>|<)\s*(.*?)\s*$");
			if (!match.Success)
				return null;
			BinaryOperatorType type = (BinaryOperatorType)Array.IndexOf(Symbols, match.Groups[2].Value);
			string literal = match.Groups[3].Value;
			object value;
			bool flag;
			long number;
			if (literal.Length >= 2 && literal[0] == '\'' && literal[literal.Length - 1] == '\'')
				value = literal.Substring(1, literal.Length - 2).Replace("''", "'");
			else if (bool.TryParse(literal, out flag))
				value = flag;
			else if (long.TryParse(literal, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
				value = number >= int.MinValue && number <= int.MaxValue ? (object)(int)number : number;
			else
				value = literal;
			return new BinaryOperator(match.Groups[1].Value, value, type);
		}

		private static readonly string[] Symbols = { "=", "<>", ">", "<", "<=", ">=" };

		public override bool Fit(Func<string, object> getValue)
		{
			object current = getValue(PropertyName);
			int compared;
			// Values of different types, or a null on either side, are compared only by Equals,
			// and any mismatch counts as greater, so an int 5 against a long 5 fits NotEqual and
			// Greater. DevExpress criteria evaluation converts numeric types before it compares.
			if (current is IComparable && Value != null && current.GetType() == Value.GetType())
			{
				compared = ((IComparable)current).CompareTo(Value);
			}
			else
			{
				compared = Equals(current, Value) ? 0 : 1;
			}
			switch (OperatorType)
			{
				case BinaryOperatorType.Equal:
					return compared == 0;
				case BinaryOperatorType.NotEqual:
					return compared != 0;
				case BinaryOperatorType.Greater:
					return compared > 0;
				case BinaryOperatorType.Less:
					return compared < 0;
				case BinaryOperatorType.LessOrEqual:
					return compared <= 0;
				default:
					return compared >= 0;
			}
		}
	}
}

/*
 * Formats a numeric value as display text with a byte unit. Any IConvertible is read as a double,
 * and every other case is handed to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// Shows an average row size, given in bytes, with its unit ("11 B").
	/// </summary>
	internal class AvgRowSizeInByteValueEditor : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Values that are not IConvertible, such as null, fall through to the base conversion.
			if (destinationType == typeof(string) && value is IConvertible)
			{
				// Strings are parsed with the invariant culture, but the output uses the given
				// culture, or the current one when none is given. So "11.5" shows as "11,5 B"
				// under a culture that uses a decimal comma.
				return string.Format(culture ?? CultureInfo.CurrentCulture, "{0} B", Convert.ToDouble(value, CultureInfo.InvariantCulture));
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

/*
 * Turns int, long and ulong values into text with digit grouping; every other value or target type
 * goes to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace s84U
{
	/// <summary>
	/// Shows a plan's whole numbers (rows, sizes, reads) with digit grouping.
	/// </summary>
	internal class PlanIntegerConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && (value is int || value is long || value is ulong))
			{
				// "#,0" groups digits and keeps at least one, so 1234567 in an English culture
				// gives "1,234,567" and 0 gives "0".
				return ((IFormattable)value).ToString("#,0", culture ?? CultureInfo.CurrentCulture);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

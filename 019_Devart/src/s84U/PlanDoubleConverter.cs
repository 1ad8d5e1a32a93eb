using System;
using System.ComponentModel;
using System.Globalization;

namespace s84U
{
	/// <summary>
	/// Shows a plan's double values (costs, estimates) in full, without an exponent.
	/// </summary>
	internal class PlanDoubleConverter : DoubleConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is double)
			{
				return ((double)value).ToString("0.##########", culture ?? CultureInfo.CurrentCulture);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

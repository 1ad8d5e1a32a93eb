using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// Shows a list of plan values as one text, the values joined by ", ".
	/// </summary>
	internal class XmlJoinedStringTypeConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			IEnumerable values = value as IEnumerable;
			if (destinationType == typeof(string) && values != null && !(value is string))
			{
				return string.Join(", ", values.Cast<object>());
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

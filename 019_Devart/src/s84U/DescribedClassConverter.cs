/*
 * Expandable converter for plan objects that returns an empty string when ToString just yields the
 * full type name, as object's default does; null stays null.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace s84U
{
	internal class DescribedClassConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (null == value)
				return null;

			// Enums and non-string targets fall through to the expandable base converter.
			if (destinationType == typeof(string) && value.GetType().IsEnum == false)
			{
				string text = value.ToString();
				if (String.Equals(value.GetType().FullName, text, StringComparison.Ordinal))
					return String.Empty;
				return text;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

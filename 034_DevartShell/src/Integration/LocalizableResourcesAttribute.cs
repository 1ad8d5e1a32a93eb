/*
 * Assembly attribute, allowed several times, that localizes a type by setting its static Culture
 * property to a given culture.
 */
using System;
using System.Globalization;
using System.Reflection;
using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell.Integration
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class LocalizableResourcesAttribute : Attribute, ILocalizable
	{
		readonly Lazy<PropertyInfo> cultureInfoProperty;


		public LocalizableResourcesAttribute(Type localizableType)
		{
			cultureInfoProperty = new Lazy<PropertyInfo>(() => localizableType.GetProperty("Culture"));
		}


		public void Localize(CultureInfo lang)
		{
			// The null target works only for a static property; the property lookup runs once, on
			// the first call.
			cultureInfoProperty.Value.SetValue(null, lang);
		}
	}
}

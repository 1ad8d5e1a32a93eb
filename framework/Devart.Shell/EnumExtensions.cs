using System;
using System.Reflection;

namespace Devart.Shell
{
	/// <summary>
	/// Helpers for enum values.
	/// </summary>
	public static class EnumExtensions
	{
		/// <summary>
		/// The [StringValue] of the member; its name when it has none.
		/// </summary>
		public static string GetStringValue(this Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			StringValueAttribute attribute = field != null ? (StringValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringValueAttribute)) : null;
			return attribute != null ? attribute.Value : value.ToString();
		}
	}
}

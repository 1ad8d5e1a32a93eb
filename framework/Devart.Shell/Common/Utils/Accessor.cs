using System;
using System.Globalization;
using System.Reflection;

namespace Devart.Shell.Common.Utils
{
	/// <summary>
	/// Reads members by name, e.g. a text of a resource class (Accessor.Get&lt;string&gt;(typeof(SR),
	/// "Name")).
	/// </summary>
	public static class Accessor
	{
		/// <summary>
		/// The value of the static property or field of the type.
		/// </summary>
		/// <exception cref="MissingMemberException">The type has no such static member.</exception>
		public static T Get<T>(Type type, string name)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}
			const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			PropertyInfo property = type.GetProperty(name, flags);
			if (property != null)
			{
				return (T)property.GetValue(null, null);
			}
			FieldInfo field = type.GetField(name, flags);
			if (field != null)
			{
				return (T)field.GetValue(null);
			}
			throw new MissingMemberException(type.FullName, name);
		}
	}
}

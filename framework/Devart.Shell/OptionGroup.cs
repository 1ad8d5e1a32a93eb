using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Devart.Shell
{
	/// <summary>
	/// Base of the option groups: every public instance field or property that a derived class
	/// declares is an option, named by its member name. A new group holds the [DefaultValue] of
	/// each option; ChangeDefaultValue replaces a default, and SetDefaults applies the defaults.
	/// A derived class may also add options by name at run time (AddOption), which then behave
	/// like the declared ones.
	/// </summary>
	public abstract class OptionGroup : IOptionGroup, ICloneable
	{
		private readonly Dictionary<string, MemberInfo> options = new Dictionary<string, MemberInfo>(StringComparer.Ordinal);
		private readonly Dictionary<string, object> defaults = new Dictionary<string, object>(StringComparer.Ordinal);
		private readonly Dictionary<string, object> addedValues = new Dictionary<string, object>(StringComparer.Ordinal);

		protected OptionGroup()
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			for (Type type = GetType(); type != null && type != typeof(OptionGroup); type = type.BaseType)
			{
				foreach (MemberInfo member in type.GetMembers(flags | BindingFlags.DeclaredOnly))
				{
					PropertyInfo property = member as PropertyInfo;
					bool isOption = member is FieldInfo && !((FieldInfo)member).IsInitOnly
						|| property != null && property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0;
					if (!isOption || options.ContainsKey(member.Name))
					{
						continue;
					}
					options.Add(member.Name, member);
					DefaultValueAttribute defaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(member, typeof(DefaultValueAttribute));
					if (defaultValue != null)
					{
						defaults[member.Name] = defaultValue.Value;
						SetValue(member.Name, defaultValue.Value);
					}
				}
			}
		}

		/// <summary>
		/// The names of the options, as the settings file stores them.
		/// </summary>
		internal IEnumerable<string> OptionNames
		{
			get { return options.Keys; }
		}

		public virtual bool IsOptionSupported(string name)
		{
			return name != null && options.ContainsKey(name);
		}

		public T GetValue<T>(string name)
		{
			return (T)ConvertTo(GetValue(name), typeof(T));
		}

		/// <summary>
		/// The option's value; throws for an option the group does not have.
		/// </summary>
		public virtual object GetValue(string name)
		{
			return GetOptionValue(name);
		}

		public virtual void SetValue(string name, object value)
		{
			MemberInfo member = GetOption(name);
			if (member == null)
			{
				object defaultValue = defaults[name];
				addedValues[name] = ConvertTo(value, defaultValue != null ? defaultValue.GetType() : typeof(object));
				return;
			}
			object converted = ConvertTo(value, MemberType(member));
			FieldInfo field = member as FieldInfo;
			if (field != null)
			{
				field.SetValue(this, converted);
			}
			else
			{
				((PropertyInfo)member).SetValue(this, converted, null);
			}
		}

		/// <summary>
		/// Adds an option that no member declares; defaultValue is its value and its default, and
		/// its type is the type of the values it takes (object when defaultValue is null).
		/// </summary>
		protected void AddOption(string name, object defaultValue)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			if (options.ContainsKey(name))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option group {0} already has the option \"{1}\".", GetType().Name, name), "name");
			}
			options.Add(name, null);
			defaults[name] = defaultValue;
			addedValues[name] = defaultValue;
		}

		/// <summary>
		/// Gives the option a new default value (applied by SetDefaults).
		/// </summary>
		protected void ChangeDefaultValue(string name, object value)
		{
			GetOption(name);
			defaults[name] = value;
		}

		/// <summary>
		/// The default value of the option; null when it has none.
		/// </summary>
		public virtual object GetDefaultValue(string name)
		{
			GetOption(name);
			object value;
			return defaults.TryGetValue(name, out value) ? value : null;
		}

		/// <summary>
		/// Sets every option that has a default value to it.
		/// </summary>
		public virtual void SetDefaults()
		{
			foreach (KeyValuePair<string, object> pair in defaults)
			{
				SetValue(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// Copies the value of every option into the same-named option of target; options that
		/// target does not have are skipped.
		/// </summary>
		public void CopyTo(IOptionGroup target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			foreach (KeyValuePair<string, MemberInfo> pair in options)
			{
				if (target.IsOptionSupported(pair.Key))
				{
					target.SetValue(pair.Key, GetOptionValue(pair.Key));
				}
			}
		}

		/// <summary>
		/// A new group of the same type holding the same values.
		/// </summary>
		public virtual IOptionGroup Clone()
		{
			OptionGroup clone = (OptionGroup)Activator.CreateInstance(GetType(), true);
			foreach (KeyValuePair<string, object> pair in defaults)
			{
				clone.defaults[pair.Key] = pair.Value;
			}
			CopyTo(clone);
			return clone;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		private MemberInfo GetOption(string name)
		{
			MemberInfo member;
			if (name == null || !options.TryGetValue(name, out member))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option group {0} has no option \"{1}\".", GetType().Name, name), "name");
			}
			return member;
		}

		private object GetOptionValue(string name)
		{
			MemberInfo member = GetOption(name);
			if (member == null)
			{
				return addedValues[name];
			}
			FieldInfo field = member as FieldInfo;
			return field != null ? field.GetValue(this) : ((PropertyInfo)member).GetValue(this, null);
		}

		private static Type MemberType(MemberInfo member)
		{
			FieldInfo field = member as FieldInfo;
			return field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
		}

		private static object ConvertTo(object value, Type type)
		{
			if (value == null)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type.IsInstanceOfType(value))
			{
				return value;
			}
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (target.IsEnum)
			{
				return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
			}
			if (value is Enum && target != typeof(string))
			{
				value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
			}
			return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
		}
	}
}

/*
 * Keeps named options, each with a current value and a default, in two dictionaries keyed by the
 * same case-sensitive names. AddOption is the only way to create an option; SetValue, SetDefaults,
 * CopyTo and Clone work only on names already added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// An option group whose options are added by name at run time.
	/// </summary>
	public class SimpleOptionGroup : IOptionGroup
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);
		private readonly Dictionary<string, object> defaults = new Dictionary<string, object>(StringComparer.Ordinal);

		/// <summary>
		/// Adds the option with the value, which is also its default.
		/// </summary>
		public void AddOption(string name, object value)
		{
			// Adding an existing name again replaces both its value and its default.
			values[name] = value;
			defaults[name] = value;
		}

		public T GetValue<T>(string name)
		{
			object value;
			if (!values.TryGetValue(name, out value))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option group has no option \"{0}\".", name), "name");
			}
			// A stored null returns default(T), for example 0 for int; any other value is cast, so
			// asking for long when an int is stored throws InvalidCastException.
			return value == null ? default(T) : (T)value;
		}

		public void SetValue(string name, object value)
		{
			if (!values.ContainsKey(name))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option group has no option \"{0}\".", name), "name");
			}
			// No type check is made here; the mismatch only shows up later, in GetValue.
			values[name] = value;
		}

		public bool IsOptionSupported(string name)
		{
			// The null check is needed because Dictionary.ContainsKey throws on a null key.
			return name != null && values.ContainsKey(name);
		}

		public void SetDefaults()
		{
			foreach (KeyValuePair<string, object> pair in defaults)
			{
				values[pair.Key] = pair.Value;
			}
		}

		public void CopyTo(IOptionGroup target)
		{
			// Only names the target supports are copied; the rest are skipped without an error.
			foreach (KeyValuePair<string, object> pair in values)
			{
				if (target.IsOptionSupported(pair.Key))
				{
					target.SetValue(pair.Key, pair.Value);
				}
			}
		}

		public IOptionGroup Clone()
		{
			// The two dictionaries are copied entry by entry, so the clone's names are
			// independent, but reference-type values are shared with the original.
			SimpleOptionGroup clone = new SimpleOptionGroup();
			foreach (KeyValuePair<string, object> pair in defaults)
			{
				clone.defaults[pair.Key] = pair.Value;
			}
			foreach (KeyValuePair<string, object> pair in values)
			{
				clone.values[pair.Key] = pair.Value;
			}
			return clone;
		}
	}
}

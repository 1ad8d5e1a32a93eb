using System.Collections;

namespace Devart.Shell
{
	/// <summary>
	/// Helpers for dictionaries.
	/// </summary>
	public static class DictionaryExtensions
	{
		/// <summary>
		/// The value under the key converted to T, or defaultValue when the key is missing or its
		/// value is null or no T.
		/// </summary>
		public static T GetValueOrDefault<T>(IDictionary dictionary, object key, T defaultValue)
		{
			if (dictionary == null || key == null || !dictionary.Contains(key))
			{
				return defaultValue;
			}
			object value = dictionary[key];
			return value is T typed ? typed : defaultValue;
		}
	}
}

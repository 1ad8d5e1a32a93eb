using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// The arguments of a tool call, by parameter name (names match ignoring case).
	/// </summary>
	public class ParametersMap
	{
		private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public ParametersMap()
		{
		}

		public ParametersMap(IEnumerable<KeyValuePair<string, string>> values)
		{
			if (values != null)
			{
				foreach (KeyValuePair<string, string> value in values)
				{
					Set(value.Key, value.Value);
				}
			}
		}

		public void Set(string name, string value)
		{
			values[name] = value;
		}

		/// <summary>
		/// False when the parameter is missing or empty.
		/// </summary>
		public bool TryGet(string name, out string value)
		{
			return values.TryGetValue(name, out value) && !string.IsNullOrEmpty(value);
		}
	}
}

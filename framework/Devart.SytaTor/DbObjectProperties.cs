using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// The properties a reader stores on a model, by property id (a byte); a property not set
	/// gives the default the caller names.
	/// </summary>
	public class DbObjectProperties
	{
		private readonly Dictionary<byte, object> values = new Dictionary<byte, object>();

		public T GetProperty<T>(byte id, T defaultValue)
		{
			object value;
			return values.TryGetValue(id, out value) && value is T ? (T)value : defaultValue;
		}

		public void SetProperty<T>(byte id, T value)
		{
			values[id] = value;
		}

		public bool Contains(byte id)
		{
			return values.ContainsKey(id);
		}
	}
}

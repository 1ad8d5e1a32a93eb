using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Which source schema is compared with which target schema. A schema without an entry is
	/// compared with the target schema of the same name.
	/// </summary>
	public class SchemaMapping
	{
		private readonly Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public event EventHandler<EventArgs> MappingChanged;

		/// <summary>
		/// Maps the source schema to the target schema.
		/// </summary>
		public void Map(string sourceSchema, string targetSchema)
		{
			map[sourceSchema] = targetSchema;
			MappingChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// True when some source schema is mapped to a schema of another name.
		/// </summary>
		public bool ExistCustomMappings
		{
			get
			{
				foreach (KeyValuePair<string, string> pair in map)
				{
					if (!string.Equals(pair.Key, pair.Value, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsEmpty
		{
			get { return map.Count == 0; }
		}

		/// <summary>
		/// True when the source schema has an entry.
		/// </summary>
		public bool IsMapped(string sourceSchema)
		{
			return sourceSchema != null && map.ContainsKey(sourceSchema);
		}

		/// <summary>
		/// The target schema that the source schema is compared with.
		/// </summary>
		public string GetTargetSchema(string sourceSchema)
		{
			string target;
			return sourceSchema != null && map.TryGetValue(sourceSchema, out target) ? target : sourceSchema;
		}

		public void Clear()
		{
			map.Clear();
			MappingChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}

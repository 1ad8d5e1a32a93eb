using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Which source schema is compared with which target schema. A schema without an entry is
	/// compared with the target schema of the same name.
	/// </summary>
	public class SchemaMapping
	{
		private readonly Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		private readonly List<string> sourceSchemas = new List<string>();
		private readonly List<string> targetSchemas = new List<string>();

		public event EventHandler<EventArgs> MappingChanged;

		/// <summary>
		/// Raised when DescribeSchemas has read the schemas of both sides.
		/// </summary>
		public event EventHandler<EventArgs> DescribeSucceeded;

		/// <summary>
		/// Raised when DescribeSchemas could not read the schemas (with the error).
		/// </summary>
		public event EventHandler<System.IO.ErrorEventArgs> DescribeFailed;

		/// <summary>
		/// The comparison (schema or data) whose sides the schemas are read from.
		/// </summary>
		public IStorageRoutine Comparison { get; set; }

		/// <summary>
		/// True while DescribeSchemas reads the schemas.
		/// </summary>
		public bool DescribeInProgress { get; private set; }

		/// <summary>
		/// The schemas of the source side as last described.
		/// </summary>
		public IList<string> SourceSchemas
		{
			get { return sourceSchemas; }
		}

		/// <summary>
		/// The schemas of the target side as last described.
		/// </summary>
		public IList<string> TargetSchemas
		{
			get { return targetSchemas; }
		}

		/// <summary>
		/// The entries by source schema.
		/// </summary>
		public SchemaMappingData MappingData
		{
			get
			{
				Dictionary<string, IList<SchemaMappingObject>> schemasMap = new Dictionary<string, IList<SchemaMappingObject>>(StringComparer.OrdinalIgnoreCase);
				foreach (KeyValuePair<string, string> pair in map)
				{
					schemasMap.Add(pair.Key, new List<SchemaMappingObject> { new SchemaMappingObject(pair.Key, pair.Value) });
				}
				return new SchemaMappingData(schemasMap, sourceSchemas, targetSchemas);
			}
		}

		/// <summary>
		/// Reads the schemas of the objects of both sides of Comparison; a source schema without
		/// an entry (every one when restoreDefaults is set) is mapped to the target schema of the
		/// same name where the target has one. Raises DescribeSucceeded or DescribeFailed.
		/// </summary>
		public void DescribeSchemas(bool restoreDefaults)
		{
			DescribeInProgress = true;
			try
			{
				ISchemaObjectSource source = Comparison != null ? Comparison.SourceProvider as ISchemaObjectSource : null;
				ISchemaObjectSource target = Comparison != null ? Comparison.TargetProvider as ISchemaObjectSource : null;
				if (source == null || target == null)
				{
					throw new InvalidOperationException("The schemas are read from a source and a target that give their objects.");
				}
				Fill(sourceSchemas, source);
				Fill(targetSchemas, target);
				if (restoreDefaults)
				{
					map.Clear();
				}
				foreach (string schema in sourceSchemas)
				{
					if (!map.ContainsKey(schema) && targetSchemas.Contains(schema, StringComparer.OrdinalIgnoreCase))
					{
						map[schema] = schema;
					}
				}
			}
			catch (Exception ex)
			{
				DescribeInProgress = false;
				DescribeFailed?.Invoke(this, new System.IO.ErrorEventArgs(ex));
				return;
			}
			DescribeInProgress = false;
			MappingChanged?.Invoke(this, EventArgs.Empty);
			DescribeSucceeded?.Invoke(this, EventArgs.Empty);
		}

		private static void Fill(List<string> schemas, ISchemaObjectSource side)
		{
			schemas.Clear();
			foreach (SchemaObject schemaObject in side.GetObjects())
			{
				if (!string.IsNullOrEmpty(schemaObject.SchemaName) && !schemas.Contains(schemaObject.SchemaName, StringComparer.OrdinalIgnoreCase))
				{
					schemas.Add(schemaObject.SchemaName);
				}
			}
			schemas.Sort(StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Takes the entry of the source schema out: its objects are compared with nothing when
		/// only mapped schemas are compared.
		/// </summary>
		public void Unmap(string sourceSchema)
		{
			if (map.Remove(sourceSchema))
			{
				MappingChanged?.Invoke(this, EventArgs.Empty);
			}
		}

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

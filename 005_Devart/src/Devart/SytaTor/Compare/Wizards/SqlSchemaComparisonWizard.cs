using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.UI;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// Represents the schema comparison settings storage.
	/// </summary>
	public class SqlSchemaComparisonSettingsStorage : SchemaComparisonSettingsStorage
	{
		/// <summary>
		/// Gets or sets a value, indicating a schema map, displayed on Schema Mapping page.
		/// </summary>
		public IDictionary<string, IList<string>> StoredSchemasMap;

		public SqlSchemaComparisonSettingsStorage(IIocContainer container) : base(container)
		{
		}

		/// <summary>
		/// Stores values used in the specified schema comparison.
		/// </summary>
		/// <param name="schemaComparison">Schema comparison object.</param>
		public override void StoreSettings(SchemaComparison schemaComparison)
		{
			base.StoreSettings(schemaComparison);
			// The stored map is rebuilt from scratch each time, so entries removed from the
			// comparison do not linger.
			if (this.StoredSchemasMap == null)
			{
				this.StoredSchemasMap = new Dictionary<string, IList<string>>();
			}
			else
			{
				this.StoredSchemasMap.Clear();
			}
			foreach (KeyValuePair<string, IList<SchemaMappingObject>> sm in ((SqlSchemaComparison)(schemaComparison)).SchemaMapping.MappingData.SchemasMap)
			{
				this.StoredSchemasMap.Add(sm.Key, new List<string>());
				foreach (SchemaMappingObject sm1 in sm.Value)
				{
					// Only target schema names are kept; other SchemaMappingObject data is not
					// stored.
					this.StoredSchemasMap[sm.Key].Add(sm1.TargetSchema);
				}
			}
		}

		/// <summary>
		/// Indicates, whether the specified schemas map is equal to stored schemas map.
		/// </summary>
		public bool IsSchemasMapEqualToStored(IDictionary<string, IList<SchemaMappingObject>>SchemasMap)
		{
			if (SchemasMap.Count != this.StoredSchemasMap.Count)
			{
				return false;
			}
			foreach (KeyValuePair<string, IList<SchemaMappingObject>> sm in SchemasMap)
			{
				// Equal counts plus containment per entry; with duplicate target names this can
				// still report equal, since only membership is tested.
				if ((!this.StoredSchemasMap.ContainsKey(sm.Key) || this.StoredSchemasMap[sm.Key].Count != sm.Value.Count))
				{
					return false;
				}
				foreach (SchemaMappingObject smo in sm.Value)
				{
					if (!this.StoredSchemasMap[sm.Key].Contains(smo.TargetSchema))
					{
						return false;
					}
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Represents the schema comparison wizard controller.
	/// </summary>
	public class SqlSchemaComparisonWizardController : SchemaComparisonWizardController
	{
		public SqlSchemaComparisonWizardController(IIocContainer container) : base(container)
		{
		}

		/// <summary>
		/// Performs the compare changes.
		/// </summary>
		/// <param name="schemaComparison">Schema comparison object.</param>
		public override void UpdateCompareChanges(SchemaComparison schemaComparison)
		{
			base.UpdateCompareChanges(schemaComparison);
			// Runs only after settings were stored once; a changed schema map forces objects to be
			// recompared and queries re-executed.
			if (((SqlSchemaComparisonSettingsStorage)base.ComparisonSettingsStorage).StoredSchemasMap != null && !((SqlSchemaComparisonSettingsStorage)base.ComparisonSettingsStorage).IsSchemasMapEqualToStored(((SqlSchemaComparison)(schemaComparison)).SchemaMapping.MappingData.SchemasMap))
			{
				// Adds to the operations already set by the base call rather than replacing them.
				this.CompareOperations |= CompareOperationType.SchemaObjects | CompareOperationType.ExecuteQueries;
			}
		}
	}
}

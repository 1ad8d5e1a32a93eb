using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A schema comparison between a source and a target: Compare reads the objects of both
	/// sides, pairs them by kind and mapped name and compares their DDL under the options
	/// IgnoreComments, IgnoreWhiteSpace and IgnoreCase (when the options have them; white space
	/// is ignored when they have no such option).
	/// </summary>
	public class SchemaComparison : DatabaseComparison<SchemaComparisonObject>, IStorageRoutine
	{
		private readonly SchemaComparisonSettings options = new SchemaComparisonSettings();
		private readonly SchemaMapping schemaMapping = new SchemaMapping();

		public SchemaComparison()
		{
			schemaMapping.Comparison = this;
		}

		public new SchemaComparisonSettings Options
		{
			get { return options; }
		}

		public override IMetadataProvider SourceProvider { get; set; }

		public override IMetadataProvider TargetProvider { get; set; }

		/// <summary>
		/// The options the objects are compared under; null: the defaults.
		/// </summary>
		public IOptionGroup ComparisonOptions
		{
			get { return comparisonOptions ?? Options.ComparisonOptions; }
			set { comparisonOptions = value; }
		}

		private IOptionGroup comparisonOptions;

		/// <summary>
		/// The comparison options (ComparisonOptions) as the routine's options.
		/// </summary>
		IOptionGroup IStorageRoutine.Options
		{
			get { return ComparisonOptions; }
			set { ComparisonOptions = value; }
		}

		public SchemaMapping SchemaMapping
		{
			get { return schemaMapping; }
		}

		/// <summary>
		/// When set, only the source schemas that the mapping names are compared.
		/// </summary>
		public bool ExcludeUnmappedSchemas { get; set; }


		/// <summary>
		/// Reads both sides and compares them; the pairs go to Result.
		/// </summary>
		public IList<SchemaComparisonObject> Compare()
		{
			ISchemaObjectSource source = SourceProvider as ISchemaObjectSource;
			ISchemaObjectSource target = TargetProvider as ISchemaObjectSource;
			if (source == null || target == null)
			{
				throw new InvalidOperationException("The comparison needs a source and a target that give their objects.");
			}
			IsCancelRequested = false;
			IsRunning = true;
			try
			{
				return CompareObjects(source, target);
			}
			finally
			{
				IsRunning = false;
			}
		}

		private IList<SchemaComparisonObject> CompareObjects(ISchemaObjectSource source, ISchemaObjectSource target)
		{
			IOptionGroup comparisonOptions = ComparisonOptions;
			bool ignoreComments = SytaTorUtils.GetOptionValue(comparisonOptions, "IgnoreComments", false);
			bool ignoreWhiteSpace = SytaTorUtils.GetOptionValue(comparisonOptions, "IgnoreWhiteSpace", true);
			bool ignoreCase = SytaTorUtils.GetOptionValue(comparisonOptions, "IgnoreCase", false);

			Dictionary<string, SchemaObject> targets = new Dictionary<string, SchemaObject>(StringComparer.OrdinalIgnoreCase);
			foreach (SchemaObject targetObject in target.GetObjects())
			{
				targets[Key(targetObject.ObjectType, targetObject.SchemaName, targetObject.Name)] = targetObject;
			}
			Result.Clear();
			HashSet<SchemaObject> paired = new HashSet<SchemaObject>();
			foreach (SchemaObject sourceObject in source.GetObjects())
			{
				if (ExcludeUnmappedSchemas && !schemaMapping.IsMapped(sourceObject.SchemaName))
				{
					continue;
				}
				SchemaObject targetObject;
				string key = Key(sourceObject.ObjectType, schemaMapping.GetTargetSchema(sourceObject.SchemaName), sourceObject.Name);
				if (targets.TryGetValue(key, out targetObject))
				{
					paired.Add(targetObject);
					bool equal = SchemaDdl.AreEqual(MappedDdl(sourceObject, targetObject.SchemaName), targetObject.Ddl, ignoreComments, ignoreWhiteSpace, ignoreCase);
					Result.Add(CreateComparisonObject(sourceObject, targetObject, equal ? ComparisonState.Equal : ComparisonState.Different));
				}
				else
				{
					Result.Add(CreateComparisonObject(sourceObject, null, ComparisonState.SourceOnly));
				}
			}
			foreach (SchemaObject targetObject in targets.Values)
			{
				if (!paired.Contains(targetObject))
				{
					Result.Add(CreateComparisonObject(null, targetObject, ComparisonState.TargetOnly));
				}
			}
			Result.Sort((x, y) =>
			{
				int order = SchemaObjectTypes.CreateOrder(x.ObjectType).CompareTo(SchemaObjectTypes.CreateOrder(y.ObjectType));
				return order != 0 ? order : string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			});
			return Result;
		}

		/// <summary>
		/// The comparison options (ComparisonOptions).
		/// </summary>
		protected override IOptionGroup GetOptions()
		{
			return ComparisonOptions;
		}

		/// <summary>
		/// Makes the pair of a source and a target object.
		/// </summary>
		protected virtual SchemaComparisonObject CreateComparisonObject(SchemaObject sourceObject, SchemaObject targetObject, ComparisonState state)
		{
			return new SchemaComparisonObject(sourceObject, targetObject, state);
		}

		/// <summary>
		/// Copies the sides, the options, the schema mapping and ExcludeUnmappedSchemas.
		/// </summary>
		public override void CopyTo(DatabaseComparison<SchemaComparisonObject> comparison)
		{
			SchemaComparison schemaComparison = (SchemaComparison)comparison;
			schemaComparison.SourceProvider = SourceProvider;
			schemaComparison.TargetProvider = TargetProvider;
			schemaComparison.ComparisonOptions = ComparisonOptions;
			schemaComparison.Options.ComparisonOptions = Options.ComparisonOptions;
			schemaComparison.ExcludeUnmappedSchemas = ExcludeUnmappedSchemas;
			schemaComparison.SchemaMapping.Clear();
			foreach (KeyValuePair<string, IList<SchemaMappingObject>> entry in SchemaMapping.MappingData.SchemasMap)
			{
				foreach (SchemaMappingObject mapping in entry.Value)
				{
					schemaComparison.SchemaMapping.Map(mapping.SourceSchema, mapping.TargetSchema);
				}
			}
		}

		/// <summary>
		/// The source's DDL with its schema name turned into the target schema where they are mapped
		/// to different names (the comparison and the synchronization's script use it): a bracketed
		/// name before a dot into the bracketed target, one typed without brackets (not the end of a
		/// longer name) into the bare target, in any case.
		/// </summary>
		internal static string MappedDdl(SchemaObject sourceObject, string targetSchema)
		{
			if (string.Equals(sourceObject.SchemaName, targetSchema, StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(sourceObject.SchemaName))
			{
				return sourceObject.Ddl;
			}
			string pattern = @"(?:(" + Regex.Escape(SchemaObject.Quote(sourceObject.SchemaName)) + @")|(?<![\w@#$])" + Regex.Escape(sourceObject.SchemaName) + @")\.";
			return Regex.Replace(sourceObject.Ddl, pattern, m => (m.Groups[1].Success ? SchemaObject.Quote(targetSchema) : targetSchema) + ".", RegexOptions.IgnoreCase);
		}

		private static string Key(string objectType, string schemaName, string name)
		{
			return objectType + "|" + schemaName + "|" + name;
		}
	}
}

/*
 * Holds the SQL Server schema-export settings as persisted, attribute-described flags in the
 * Common, Tables and Data categories, and turns them into schema-comparison options.
 * CreateComparisonOptions starts from the base options and writes each export flag into them,
 * mostly as an inverted Ignore* value. It also registers a nested option group for database
 * creation, key handling and sensitivity classification. The ScriptCreateDatabase setter keeps
 * ScriptUseDatabase on whenever database creation is on. GetValue and IsOptionSupported answer two
 * extra names, UseSchemaNamePrefix and IncludePermissions, before deferring to the base group.
 */
using System.ComponentModel;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// The three CategoryInfo entries declare the category keys Common, Tables and Data, which the
	/// Category attributes on the members below refer to.
	/// </summary>
	[CategoryInfo("Common", typeof(CompareSR), "SchemaComparison_CategoryCommon", 18, 0)]
	[CategoryInfo("Tables", typeof(DbStringsRes), "DdlOptionsCategory_TablesAndViews", 1009, 1)]
	[CategoryInfo("Data", typeof(MsSqlSR), "CategoryData", 1602, 2)]
	internal abstract class SqlSchemaExportOptionGroup : SchemaExportOptionGroup
	{
		/// <summary>
		/// Backing field for ScriptCreateDatabase, so the setter can force ScriptUseDatabase on.
		/// </summary>
		private bool scriptCreateDatabase = false;
		private bool selectWithNoFromClauseComment = true;

		/// <summary>
		/// Compared against "SqlServerGenerateScriptAs" in CreateComparisonOptions. The empty
		/// default selects the other branch, which reads the Data-category key options. It is
		/// protected, so derived classes can assign it.
		/// </summary>
		protected string optionGroup = string.Empty;

		[Persistent]
		[DefaultValue(ErrorHandlingMode.ExitResultScriptWithError)]
		public ErrorHandlingMode ErrorHandlingMode = ErrorHandlingMode.ExitResultScriptWithError;

		[Persistent]
		[DefaultValue("ScriptGeneration.log")]
		public string LogFileName = "ScriptGeneration.log";

		/// <summary>
		/// The base group receives the service container resolved for the SQL provider id.
		/// </summary>
		public SqlSchemaExportOptionGroup() : base(ServiceManager.GetContainer(Constants.SqlProviderId))
		{
		}

		/// <summary>
		/// May be null. The controller treats a null value as a non-Azure server, so no options are
		/// masked or locked.
		/// </summary>
		public IServerInformation ServerInformation { get; set; }

		public abstract object Clone();

		/// <summary>
		/// Passed on as IncludeUseDatabase. The ScriptCreateDatabase setter forces it to true.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptUseDatabaseDescription")]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptUseDatabase")]
		[Persistent]
		[DefaultValue(true)]
		[Category("Common")]
		public bool ScriptUseDatabase;

		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptCreateDatabase")]
		[Persistent]
		[DefaultValue(false)]
		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptCreateDatabaseDescription")]
		[Category("Common")]
		public bool ScriptCreateDatabase
		{
			get => scriptCreateDatabase;
			set
			{
				scriptCreateDatabase = value;
				// Only turning database creation on changes ScriptUseDatabase. Turning it off
				// leaves ScriptUseDatabase at whatever it was, for example still true.
				if (scriptCreateDatabase)
				{
					ScriptUseDatabase = true;
				}
			}
		}

		/// <summary>
		/// Copied unchanged into the comparison option of the same name.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "SchemaSynchronizationOption_CheckObjectExistence")]
		[Persistent]
		[Name(typeof(MsSqlSR), "SchemaExport_CheckObjectExistence")]
		[DefaultValue(false)]
		[Category("Common")]
		public bool CheckObjectExistence = false;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_IncludeSystemConstraintNamesDescription")]
		[StringResource(typeof(MsSqlSR), "SchemaExport_IncludeSystemConstraintNames")]
		[DefaultValue(false)]
		[Category("Common")]
		public bool IncludeSystemConstraintNames = false;

		/// <summary>
		/// Passed on under the same name. It is separate from UseSchemaNamePrefix, which GetValue
		/// always reports as false.
		/// </summary>
		[Persistent]
		[FullDescription(typeof(MsSqlSR), "SchemaExport_UseSubSchemaNamePrefixDescription")]
		[StringResource(typeof(MsSqlSR), "SchemaExport_UseSubSchemaNamePrefix")]
		[DefaultValue(true)]
		[Category("Common")]
		public bool UseSubSchemaNamePrefix;

		/// <summary>
		/// Each Script* flag in the Common category reaches the comparison options inverted. For
		/// example, ScriptCollations false becomes IgnoreCollations true.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptCollationsDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptCollations")]
		[DefaultValue(false)]
		[Category("Common")]
		public bool ScriptCollations = false;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptAuthorizationDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptAuthorization")]
		[DefaultValue(true)]
		[Category("Common")]
		public bool ScriptAuthorization;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptExtendedPropertiesDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptExtendedProperties")]
		[DefaultValue(true)]
		[Category("Common")]
		public bool ScriptExtendedProperties;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptStatisticsDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptStatistics")]
		[DefaultValue(false)]
		[Category("Common")]
		public bool ScriptStatistics = false;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptLoginsDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptLogins")]
		[DefaultValue(false)]
		[Category("Common")]
		public bool ScriptLogins = false;

		/// <summary>
		/// Tables-category flags map the same inverted way. ScriptDefaultConstraints false yields
		/// IgnoreDefaultConstraints true.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptDefaultConstraintsDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptDefaultConstraints")]
		[DefaultValue(true)]
		[Category("Tables")]
		public bool ScriptDefaultConstraints;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptCheckConstraintsDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptCheckConstraints")]
		[DefaultValue(true)]
		[Category("Tables")]
		public bool ScriptCheckConstraints;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptChangeTrackingDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptChangeTracking")]
		[DefaultValue(false)]
		[Category("Tables")]
		public bool ScriptChangeTracking = false;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptDataCompressionDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptDataCompression")]
		[DefaultValue(false)]
		[Category("Tables")]
		public bool ScriptDataCompression = false;

		/// <summary>
		/// Feeds IgnoreForeignKeys. The controller also switches ScriptPrimaryKeys on when this is
		/// set to true. In the "SqlServerGenerateScriptAs" group it also supplies the nested
		/// DropKeys value.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptForeignKeysDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptForeignKeys")]
		[DefaultValue(true)]
		[Category("Tables")]
		public bool ScriptForeignKeys;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptFullTextSearchDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptFullTextSearch")]
		[DefaultValue(false)]
		[Category("Tables")]
		public bool ScriptFullTextSearch = false;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptIndexesDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptIndexes")]
		[DefaultValue(true)]
		[Category("Tables")]
		public bool ScriptIndexes;

		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptPrimaryKeysDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptPrimaryKeys")]
		[DefaultValue(true)]
		[Category("Tables")]
		public bool ScriptPrimaryKeys;

		/// <summary>
		/// Feeds IgnoreUniqueKeys, and in the "SqlServerGenerateScriptAs" group also the nested
		/// DisableForeignKeys value.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptUniqueKeysDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptUniqueKeys")]
		[DefaultValue(true)]
		[Category("Tables")]
		public bool ScriptUniqueKeys;

		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptDMLTriggers")]
		[MappingOption("ScriptDMLTriggers")]
		[Persistent]
		[DefaultValue(true)]
		[Category("Tables")]
		public override bool IncludeDMLTriggers { get; set; }
		
		/// <summary>
		/// Drives two comparison options at once. True gives ExcludeComments false and
		/// IncludePrintComments true.
		/// </summary>
		[Persistent]
		[DefaultValue(true)]
		[FullDescription(typeof(SR), "DdlOptionDescription_GenerateComments")]
		[StringResource(typeof(SR), "DdlOption_GenerateComments")]
		[Category("Common")]
		public bool GenerateComments { get; set; }

		[Persistent]
		[DefaultValue(true)]
		public bool SelectWithNoFromClauseComment
		{
			get => selectWithNoFromClauseComment;
			set => selectWithNoFromClauseComment = value;
		}

		[Persistent]
		[DefaultValue(true)]
		[Category("Common")]
		public bool GenerateScriptHeader { get; set; }

		/// <summary>
		/// Hidden from the property grid by Browsable(false), but still persisted and passed
		/// through as UseCreateOrAlter.
		/// </summary>
		[Persistent]
		[Browsable(false)]
		[DefaultValue(true)]
		[Category("Common")]
		public bool UseCreateOrAlter { get; set; }

		/// <summary>
		/// Not persisted. GetValue returns false for this name whatever the property holds.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		public bool UseSchemaNamePrefix { get; set; } = false;

		/// <summary>
		/// Sets both IgnorePermissions (inverted) and CompareSecurityObjectPrivileges. GetValue
		/// also reports it under the name IncludePermissions.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "SchemaExport_ScriptPermissionsDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaExport_ScriptPermissions")]
		[DefaultValue(false)]
		[Category("Common")]
		public bool ScriptPermissions { get; set; } = false;

		[FullDescription(typeof(MsSqlSR), "QuoteIdentifiers_Description")]
		[StringResource(typeof(UIRes), "AdvancedOptions_EncloseIdentifiersInSquareBrackets")]
		[Persistent]
		[DefaultValue(false)]
		[Category("Common")]
		public bool QuoteObjectNames { get; set; } = false;

		[FullDescription(typeof(MsSqlSR), "SchemaComparison_DecryptEncryptedObjectsDescription")]
		[Persistent]
		[StringResource(typeof(MsSqlSR), "SchemaComparison_DecryptEncryptedObjects")]
		[DefaultValue(false)]
		[Category("Tables")]
		public bool DecryptEncryptedObjects = false;

		[Persistent]
		[DefaultValue(false)]
		public bool WriteLog = false;

		/// <summary>
		/// The controller disables editing of this option while DropKeys is true, and sets it to
		/// true when DropKeys is turned on.
		/// </summary>
		[FullDescription(typeof(CompareSR), "DataSynchronizationOptionDesc_DisableForeignKeys")]
		[Persistent]
		[Name(typeof(CompareSR), "DataSynchronizationOptions_DisableForeignKeys")]
		[DefaultValue(false)]
		[Category("Data")]
		public bool DisableForeignKeys { get; set; } = false;

		[FullDescription(typeof(CompareSR), "DataSynchronizationOptionDesc_DropKeys")]
		[Persistent]
		[Name(typeof(CompareSR), "DataSynchronizationOptions_DropKeys")]
		[DefaultValue(false)]
		[Category("Data")]
		public bool DropKeys { get; set; } = false;

		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeColumnNames")]
		[Persistent]
		[Name(typeof(SR), "DdlOption_IncludeColumnNames")]
		[DefaultValue(true)]
		[Category("Data")]
		public bool IncludeColumnNames { get; set; }

		/// <summary>
		/// Virtual, so derived groups can change it. It always drives IgnoreSensitivity (inverted),
		/// but the nested option only outside the "SqlServerGenerateScriptAs" group.
		/// </summary>
		[FullDescription(typeof(MsSqlSR), "DdlOptionDescription_ScriptSensitivityClassification")]
		[Persistent]
		[Name(typeof(MsSqlSR), "DdlOption_ScriptSensitivityClassification")]
		[DefaultValue(true)]
		[Category("Tables")]
		public virtual bool ScriptSensitivityClassification { get; set; }

		/// <summary>
		/// Builds the base comparison options and overwrites the SQL Server specific values from
		/// this group's flags. It registers the nested group before setting the remaining top-level
		/// values.
		/// </summary>
		public override ISchemaComparisonOptions CreateComparisonOptions()
		{
			var comparisonOptions = base.CreateComparisonOptions();
			// Always false here, regardless of any flag.
			comparisonOptions.SetValue("IncludeSetNoExec", false);
			comparisonOptions.SetValue("IgnorePermissions", !ScriptPermissions);
			comparisonOptions.SetValue("CompareSecurityObjectPrivileges", ScriptPermissions);
			// The nested group carries database creation, key dropping, foreign-key disabling and
			// sensitivity classification. It is attached by RegisterOptionGroup below.
			var sqlOptions = new SimpleOptionGroup();
			sqlOptions.AddOption("ScriptCreateDatabase", ScriptCreateDatabase);
			// In "SqlServerGenerateScriptAs" the key options come from ScriptForeignKeys and
			// ScriptUniqueKeys, and sensitivity classification is fixed at false. Any other group
			// uses DropKeys, DisableForeignKeys and ScriptSensitivityClassification directly.
			if (optionGroup == "SqlServerGenerateScriptAs")
			{
				sqlOptions.AddOption("DropKeys", ScriptForeignKeys);
				sqlOptions.AddOption("DisableForeignKeys", ScriptUniqueKeys);
				sqlOptions.AddOption("ScriptSensitivityClassification", false);
			}
			else
			{
				sqlOptions.AddOption("DropKeys", DropKeys);
				sqlOptions.AddOption("DisableForeignKeys", DisableForeignKeys);
				sqlOptions.AddOption("ScriptSensitivityClassification", ScriptSensitivityClassification);
			}
			comparisonOptions.RegisterOptionGroup(sqlOptions);
			comparisonOptions.SetValue("UseSubSchemaNamePrefix", UseSubSchemaNamePrefix);
			comparisonOptions.SetValue("IgnoreCollations", !ScriptCollations);
			comparisonOptions.SetValue("IgnoreDatabaseObjectExtendedProperties", !ScriptExtendedProperties);
			comparisonOptions.SetValue("IgnoreStatistics", !ScriptStatistics);
			comparisonOptions.SetValue("IgnoreAuthorization", !ScriptAuthorization);
			comparisonOptions.SetValue("IgnoreDefaultConstraints", !ScriptDefaultConstraints);
			comparisonOptions.SetValue("ExcludeComments", !GenerateComments);
			comparisonOptions.SetValue("IncludePrintComments", GenerateComments);
			comparisonOptions.SetValue("IncludeUseDatabase", ScriptUseDatabase);
			// ScriptCreateDatabase is written both here and into the nested group above.
			comparisonOptions.SetValue("ScriptCreateDatabase", ScriptCreateDatabase);
			comparisonOptions.SetValue("CheckObjectExistence", CheckObjectExistence);
			comparisonOptions.SetValue("IgnoreCheckConstraints", !ScriptCheckConstraints);
			comparisonOptions.SetValue("IgnoreChangeTracking", !ScriptChangeTracking);
			comparisonOptions.SetValue("IgnoreDataCompression", !ScriptDataCompression);
			comparisonOptions.SetValue("IgnoreForeignKeys", !ScriptForeignKeys);
			comparisonOptions.SetValue("IgnoreFullTextSearch", !ScriptFullTextSearch);
			comparisonOptions.SetValue("IgnoreIndexes", !ScriptIndexes);
			comparisonOptions.SetValue("IgnorePrimaryKeys", !ScriptPrimaryKeys);
			comparisonOptions.SetValue("IgnoreUniqueKeys", !ScriptUniqueKeys);
			comparisonOptions.SetValue("UseCreateOrAlter", UseCreateOrAlter);
			comparisonOptions.SetValue("QuoteObjectNames", QuoteObjectNames);
			// Follows the property even in the "SqlServerGenerateScriptAs" group, where the nested
			// ScriptSensitivityClassification was forced to false.
			comparisonOptions.SetValue("IgnoreSensitivity", !ScriptSensitivityClassification);
			return comparisonOptions;
		}

		/// <summary>
		/// Intercepts two names that have no matching stored option. UseSchemaNamePrefix always
		/// yields false and IncludePermissions yields ScriptPermissions. Every other name goes to
		/// the base lookup.
		/// </summary>
		public override object GetValue(string optionName)
		{
			return optionName switch
			{
				"UseSchemaNamePrefix" => false,
				"IncludePermissions" => ScriptPermissions,
				_ => base.GetValue(optionName),
			};
		}

		/// <summary>
		/// Claims the two names that GetValue intercepts, so callers treat them as supported even
		/// if the base group does not.
		/// </summary>
		public override bool IsOptionSupported(string optionName)
		{
			return optionName == "UseSchemaNamePrefix" || optionName == "IncludePermissions" || base.IsOptionSupported(optionName);
		}
	}
}

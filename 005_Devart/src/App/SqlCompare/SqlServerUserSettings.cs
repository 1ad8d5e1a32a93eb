/*
 * Declares two empty settings providers whose attributes alone register a synchronization options
 * page, one for schema comparison and one for data comparison, each tied to its comparer UI
 * feature.
 */
namespace App.SqlCompare
{
	using Devart.SytaTor;
	using Devart.Shell;

	/// <summary>
	/// The option key matches the schema compare option group's name,
	/// SqlServerSchemaCompareDocument, and the data provider below likewise matches the data
	/// group's name.
	/// </summary>
	[SchemaComparisonUserSettingsCategory]
	[UserSettingsOption("SqlServerSchemaCompareDocument", Category = "SchemaComparison", Name= "SynchronizationOptionsPage", Description = "UserSettings_SchemaComparisonSynchronizationDescription", Order = 20, Resource = typeof(CommonServicesSR))]
	[UserSettingsProvider(Feature = "SchemaComparerUI")]
	[OptionsUserSettingsCategory]
	internal class SchemaComparisonSettingsProvider : Devart.Shell.Common.UserSettingsProvider
	{
	}

	[DataComparisonUserSettingsCategory]
	[UserSettingsOption("SqlServerDataCompareDocument", Category = "DataComparison", Name = "SynchronizationOptionsPage", Description = "UserSettings_SchemaComparisonSynchronizationDescription", Order = 20, Resource = typeof(CommonServicesSR))]
	[UserSettingsProvider(Feature = "DataComparerUI")]
	[OptionsUserSettingsCategory]
	internal class DataComparisonSettingsProvider : Devart.Shell.Common.UserSettingsProvider
	{
	}
}

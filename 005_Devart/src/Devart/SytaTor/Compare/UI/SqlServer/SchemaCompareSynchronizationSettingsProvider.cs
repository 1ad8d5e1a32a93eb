namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Provides the user settings for schema comparison synchronization options.
    /// </summary>
    [Devart.Shell.OptionsUserSettingsCategory]
    [Devart.Shell.UserSettingsProviderAttribute(Feature = "SchemaComparer")]
    [Devart.Shell.UserSettingsOptionAttribute("SqlServerSchemaCompareDocument", Category = "SchemaComparison", Name = "SynchronizationOptionsPage", Description = "UserSettings_SchemaComparisonSynchronizationDescription", Order = 20, Resource = typeof(Devart.SytaTor.CommonServicesSR))]
    [Devart.SytaTor.SchemaComparisonUserSettingsCategory()]
    internal class SchemaCompareSynchronizationSettingsProvider : Devart.Shell.Common.UserSettingsProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SchemaCompareSynchronizationSettingsProvider"/> class.
        /// </summary>
        public SchemaCompareSynchronizationSettingsProvider()
        {
        }
    }
}

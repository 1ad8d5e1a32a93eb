namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Provides the user settings for data comparison synchronization options.
    /// </summary>
    [Devart.Shell.OptionsUserSettingsCategory]
    [Devart.Shell.UserSettingsProviderAttribute(Feature = "DataComparer")]
    [Devart.Shell.UserSettingsOptionAttribute("SqlServerDataCompareDocument", Category = "DataComparison", Name = "SynchronizationOptionsPage", Description = "UserSettings_SchemaComparisonSynchronizationDescription", Order = 20, Resource = typeof(Devart.SytaTor.CommonServicesSR))]
    [Devart.SytaTor.DataComparisonUserSettingsCategory()]
    internal class DataCompareSynchronizationSettingsProvider : Devart.Shell.Common.UserSettingsProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataCompareSynchronizationSettingsProvider"/> class.
        /// </summary>
        public DataCompareSynchronizationSettingsProvider()
        {
        }
    }
}

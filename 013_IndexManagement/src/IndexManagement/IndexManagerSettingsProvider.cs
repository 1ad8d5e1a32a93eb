/*
 * Registers the "SqlIndexManagerOptions" settings group as an options-category user-settings
 * branch for the IndexManager feature, through attributes alone. The class adds no behaviour to
 * UserSettingsProvider.
 */
using Devart.Shell;
using Devart.Shell.Common;

namespace IndexManagement
{
    [Devart.Shell.OptionsUserSettingsCategory]
    [Devart.Shell.UserSettingsOption("SqlIndexManagerOptions", Category = "Options", Name = "IndexManagerOptionsBranch", Description = "OptionsIndexManagerDescription", Order = 130, Resource = typeof(Devart.SytaTor.SqlServer.SqlIndexManagerSR))]
    [Devart.Shell.UserSettingsProvider(Feature = "IndexManager")]
    class IndexManagerSettingsProvider : UserSettingsProvider
    {
        public IndexManagerSettingsProvider()
        {
        }
    }
}

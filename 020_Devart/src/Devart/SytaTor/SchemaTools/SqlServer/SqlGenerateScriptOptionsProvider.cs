/*
 * Registers, through attributes alone, a settings provider for the SQL Server generate-scripts
 * wizard options page under the SchemaExportImport feature; the class adds nothing to
 * UserSettingsProvider.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
    #region Option Providers

    /// <summary>
    /// Unlike the "generate script as" page, Name and Description here use different MsSqlSR keys.
    /// </summary>
    [UserSettingsProvider(Feature = "SchemaExportImport")]
    [UserSettingsOption("SqlServerGenerateScriptsWizard", Category = "Options", Name = "SqlGenerateScriptOptionPage", Description = "SqlGenerateScriptOptionsDescription", Order = 30, Resource = typeof(MsSqlSR))]
    [OptionsUserSettingsCategory]
    internal class SqlGenerateScriptOptionsProvider : UserSettingsProvider
    {
        public SqlGenerateScriptOptionsProvider()
        {
        }
    }
    #endregion
}

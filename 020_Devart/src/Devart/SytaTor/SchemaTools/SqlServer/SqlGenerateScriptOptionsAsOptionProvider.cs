/*
 * Registers, through attributes alone, a settings provider for the SQL Server "generate script as"
 * options page under the SchemaTools feature; the class adds nothing to UserSettingsProvider.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
    #region Option Providers

    /// <summary>
    /// Name and Description both use the same MsSqlSR key.
    /// </summary>
    [OptionsUserSettingsCategory]
    [UserSettingsProvider(Feature = "SchemaTools")]
    [UserSettingsOption("SqlServerGenerateScriptAs", Category = "Options", Name = "SqlGenerateScriptAsOptionPage", Description = "SqlGenerateScriptAsOptionPage", Order = 40, Resource = typeof(MsSqlSR))]
    internal class SqlGenerateScriptOptionsAsOptionProvider : UserSettingsProvider
    {
        public SqlGenerateScriptOptionsAsOptionProvider()
        {
        }
    }
    #endregion
}

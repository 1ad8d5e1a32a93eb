/*
 * Lists the types this module exports to the shell integration: the code analysis option group,
 * the profiles option page, the user settings provider, the IoC registration and the SQL Server
 * analysis module.
 */
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.CodeAnalysis.SqlServer
{
    public class ExportModule : IExportModule
    {
        public IEnumerable<System.Type> GetExports()
        {
            return new System.Type[]
            {
                typeof(CodeAnalysisProfileOptionGroup),
                typeof(XoMm.CodeAnalysisProfilesOptionPage),
                typeof(XoMm.CodeAnalysisUserSettingsProvider),
                typeof(IocModuleRegistration),
                typeof(SqlServerCodeAnalysisModule)
            };
        }
    }
}

/*
 * Adds code analysis types to the IoC container builder: the analysis service as a singleton only
 * when the CodeAnalysis feature is available, and the SQL Server rules profile in every case.
 */
using Devart.Shell;
using Devart.SytaTor.CodeAnalysis.OptionsProfileDialog;
using Devart.Shell.Integration;

namespace Devart.SytaTor.CodeAnalysis.SqlServer
{
    [IocRegistration()]
    internal class IocModuleRegistration : IIocModuleRegistration
    {
        public void Register(IIocContainerBuilder builder)
        {
            if (ServiceManager.Features.IsAvailable("CodeAnalysis"))
            {
                builder.RegisterSingletone<CodeAnalysisService, ICodeAnalysisService>();
            }
            builder.Register<SqlServerRulesProfile, CodeAnalysisProfile>();
        }
    }
}

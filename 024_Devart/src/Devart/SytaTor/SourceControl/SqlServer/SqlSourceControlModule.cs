using System;
using System.Collections.Generic;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  public class ExportModule : IExportModule
  {
    /// <summary>
    /// Types the host discovers from this plug-in: the IoC registration and the module.
    /// </summary>
    public IEnumerable<Type> GetExports()
    {
      yield return typeof (IocModuleRegistration);
      yield return typeof (SqlSourceControlModule);
    }
  }

  /// <summary>
  /// Registered under the SourceControl feature.
  /// </summary>
  [IocRegistration(Feature = "SourceControl")]
  internal class IocModuleRegistration : IIocModuleRegistration
  {
    public void Register(IIocContainerBuilder builder)
    {
      IocContainerExtentions.Register<SqlSourceControlOptions, ISourceControlOptions>(builder);
      // Two readers are registered under the same interface with different keys. Consumers must
      // resolve them by key; this class is the one keyed ServerReaderProvider.
      IocContainerExtentions.Register<SqlServerReaderDescriptionsProvider, IServerReaderProvider>(builder, "SourceControlServerReaderProvider");
      IocContainerExtentions.Register<SqlServerReaderProvider, IServerReaderProvider>(builder, "ServerReaderProvider");
      IocContainerExtentions.Register<SqlLinkStaticDataViewModelProvider, LinkStaticDataViewModel>(builder);
      IocContainerExtentions.Register<SqlServerSourceControlRepository, ISourceControlRepository>(builder);
      IocContainerExtentions.Register<SqlFileNameProvider, ILinksFileNameProvider>(builder);
      IocContainerExtentions.Register<SourceControlErrorTarget, SourceControlErrorTarget>(builder);
    }
  }
}

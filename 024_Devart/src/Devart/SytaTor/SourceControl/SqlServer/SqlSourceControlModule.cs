using System;
using System.Collections.Generic;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using SqlServerSourceControl;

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
      // One provider serves both keys. Consumers must resolve it by key.
      IocContainerExtentions.Register<SqlServerReaderProvider, IServerReaderProvider>(builder, "SourceControlServerReaderProvider");
      IocContainerExtentions.Register<SqlServerReaderProvider, IServerReaderProvider>(builder, "ServerReaderProvider");
      IocContainerExtentions.Register<SqlLinkStaticDataViewModel, LinkStaticDataViewModel>(builder);
      IocContainerExtentions.Register<SqlSourceControlRepository, ISourceControlRepository>(builder);
      IocContainerExtentions.Register<SqlFileNameProvider, ILinksFileNameProvider>(builder);
      IocContainerExtentions.Register<SourceControlErrorTarget, SourceControlErrorTarget>(builder);
      // The repository asks for the remover of system objects; it is the SQL Server one.
      IocContainerExtentions.Register<Ks.SqlSystemObjectRemover, ISystemObjectRemover>(builder);
      // The repository checks objects with the remover's predicate.
      IocContainerExtentions.Register<SqlSystemObjectChecker, ISystemObjectChecker>(builder);
      // The source-control service of the engine (023): the links file and the document options.
      builder.RegisterSingletone<IbJ, ISourceControlService>();
    }
  }
}

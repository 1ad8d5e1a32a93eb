/*
 * Exposes three types to the shell integration through GetExports: the IoC registration, the
 * security manager module and tNkA.SqlDbSecurityManager. The registration class maps
 * ISecurityManager to SqlSecurityManager in the container builder. SqlSecurityManager only passes
 * a tool-window constant to the base SecurityManager.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Devart.SytaTor.SecurityManager.SqlServer;
using Devart.SytaTor.Security.SqlServer;
using Devart.Shell;
using Devart.Shell.Integration;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.SecurityManager.SqlServer
{
  public class ExportModule : IExportModule
  {
    public IEnumerable<Type> GetExports()
    {
      // Adding a type to this array requires changing the declared length of 3 as well.
      return (IEnumerable<Type>) new Type[3]
      {
        typeof (IocModuleRegistration),
        typeof (SqlSecurityManagerModule),
        typeof (tNkA.SqlDbSecurityManager)
      };
    }
  }
}

namespace Devart.SytaTor.SecurityManager.SqlServer
{
  [IocRegistration]
  internal class IocModuleRegistration : IIocModuleRegistration
  {
    public void Register(IIocContainerBuilder builder) => builder.RegisterSingletone<SqlSecurityManager, ISecurityManager>();
  }
}

namespace Devart.SytaTor.SecurityManager.SqlServer
{
  internal class SqlSecurityManager : Devart.SytaTor.Security.SecurityManager
  {
    public SqlSecurityManager()
      : base(Devart.SytaTor.Constants.SqlSecurityManagerToolWindow)
    {
    }
  }
}

/*
 * Exposes two types to the shell, the Shell option group with the MSSMS default and the IoC
 * registration; each call returns a new array.
 */
using System.Collections.Generic;
using Devart.SytaTor.Core;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor.Studio;
namespace sytatorsqlcmd
{
    public class ExportModule : IExportModule
    {
        public IEnumerable<System.Type> GetExports()
        {
            // The IoC registration makes ProductInfoService the shell's IProductInfo.
            return new[] { typeof(SqlServerShellOptionGroup), typeof(Devart.SytaTor.Studio.IocModuleRegistration) };
        }
    }
}

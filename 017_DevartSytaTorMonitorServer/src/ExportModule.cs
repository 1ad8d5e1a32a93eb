/*
 * Lists IocModuleRegistration as the only type this module exports; GetExports builds a new
 * one-element array on each call.
 */
namespace Devart.SytaTor.Monitor.Server;

using global::Devart.Shell.Integration.Interfaces;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

public class ExportModule: IExportModule
{
    /// <inheritdoc />
    public IEnumerable<Type> GetExports()
    {
        return new Type[] { typeof(IocModuleRegistration) };
    }
}

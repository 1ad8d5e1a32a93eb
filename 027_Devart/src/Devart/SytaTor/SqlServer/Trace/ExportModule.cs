/*
 * Lists the types the assembly offers to the shell. GetExports builds a new array on each call,
 * holding the profiler document factory, the IoC registration, the module, and the tracer shortcut
 * context and scheme.
 */
using GDzv;
namespace Devart.SytaTor.SqlServer.Trace
{
    using System;
    using System.Collections.Generic;
    using Devart.Shell.Integration.Interfaces;

    public class ExportModule : IExportModule
    {
        public IEnumerable<Type> GetExports()
        {
            return new[]
            {
                typeof(GDzv.SqlServerProfilerDocumentFactory),
                typeof(IocModuleRegistration),
                typeof(Module),
                typeof(GDzv.TracerShortcutContext),
                typeof(GDzv.TraceShortcutScheme)
            };
        }
    }
}

/*
 * Declares, only through its attribute, the SqlServerProfilerTracer shortcut context for the
 * EventsProfiler feature; the class has no members.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using Devart.SytaTor.SqlServer;
    using Devart.Shell;

    [ShortcutContext(Id = "SqlServerProfilerTracer", Name = "ContextTracer", Resource = typeof(SqlTraceSR), Feature = "EventsProfiler")]
    internal class TracerShortcutContext : IShortcutContextComponent
    {
    }
}

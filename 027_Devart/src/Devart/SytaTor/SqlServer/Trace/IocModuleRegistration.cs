/*
 * For the EventsProfiler feature, registers TraceProfilerWizard with the container as the IWizard
 * implementation named ServerTraceWizard.
 */
using GDzv;
namespace Devart.SytaTor.SqlServer.Trace
{
    using Devart.Shell;
    using Devart.Shell.Core;

    [IocRegistration(Feature = "EventsProfiler")]
    internal class IocModuleRegistration : IIocModuleRegistration
    {
        public void Register(IIocContainerBuilder builder)
        {
            builder.Register<GDzv.TraceProfilerWizard, IWizard>("ServerTraceWizard");
        }
    }
}

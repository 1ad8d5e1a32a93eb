using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor
{
    /// <summary>
    /// Base of the query profiler's "SqlProfiler" option group: the options every server's
    /// profiler shares. A server's group (MsSqlProfilerOptionGroup) adds its own options by name.
    /// </summary>
    public class SqlProfilerOptionGroup : OptionGroup
    {
        /// <summary>
        /// The difference, in percent, from which the comparison of two profiling results marks a
        /// property value as changed.
        /// </summary>
        [DefaultValue(10f)]
        public float ProfilerDifferenceDelta;
    }
}

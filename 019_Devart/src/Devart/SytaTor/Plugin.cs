/*
 * Declares two option groups: "SqlProfiler" adds two boolean options, both false by default, that
 * the general options page reads and writes, while "ProfilerPageSettings" inherits the diagram
 * page settings unchanged.
 */
using Devart.SytaTor.Diagramming;
using Devart.Shell;

namespace Devart.SytaTor
{
    [OptionGroup(Name = "SqlProfiler", Feature = "QueryProfilerModule")]
    public class MsSqlProfilerOptionGroup : SqlProfilerOptionGroup
    {
        public MsSqlProfilerOptionGroup()
        {
            AddOption("ProfilerFreeQueryPlanCache", (object) false);
            AddOption("ProfilerRemoveCleanBuffers", (object) false);
        }
    }

    [OptionGroup(Name = "ProfilerPageSettings", Feature = "QueryProfilerModule")]
    public class SqlProfilerPageOptionGroup : DiagrammingOptionsGroup
    {
    }
}

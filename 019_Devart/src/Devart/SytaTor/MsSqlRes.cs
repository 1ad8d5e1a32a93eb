/*
 * Holds the fixed captions of two cache-clearing check boxes; each caption names the DBCC command
 * its option stands for.
 */
namespace Devart.SytaTor
{
    /// <summary>
    /// Captions of the SQL Server query profiler's controls.
    /// </summary>
    internal static class MsSqlRes
    {
        public static string MsSqlProfilerOptionsControl_chkFreeQueryPlanCache_Text
        {
            get { return "Free the plan cache before each run (DBCC FREEPROCCACHE)"; }
        }

        public static string MsSqlProfilerOptionsControl_chkRemoveCleanBuffers_Text
        {
            get { return "Remove clean buffers before each run (DBCC DROPCLEANBUFFERS)"; }
        }
    }
}

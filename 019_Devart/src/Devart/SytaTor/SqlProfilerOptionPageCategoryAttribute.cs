using System;

namespace Devart.SytaTor
{
    /// <summary>
    /// Marks an option page of the Query Profiler branch of the Options dialog (Category =
    /// "SqlProfiler" of its [OptionPage]).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class SqlProfilerOptionPageCategoryAttribute : Attribute
    {
    }
}

using System;

namespace Devart.SytaTor
{
    /// <summary>
    /// Marks a user settings provider of the Query Profiler's option groups (Category =
    /// "SqlProfiler" of its [UserSettingsOption]).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class SqlProfilerUserSettingsCategoryAttribute : Attribute
    {
    }
}

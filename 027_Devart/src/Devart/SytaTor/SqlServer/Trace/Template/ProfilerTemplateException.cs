using System;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Describes an item of a profiler template (an event, an action or a predicate of an event) that could not be loaded.
    /// </summary>
    internal class ProfilerTemplateException : Exception
    {
        public ProfilerTemplateException(string message, Exception innerException, object item, object predicate = null)
            : base(message, innerException)
        {
            this.Item = item;
            this.Predicate = predicate;
        }

        /// <summary>
        /// Gets the template event or action that failed to load.
        /// </summary>
        public object Item { get; private set; }

        /// <summary>
        /// Gets the template predicate that failed to load; null when the whole item failed.
        /// </summary>
        public object Predicate { get; private set; }
    }
}

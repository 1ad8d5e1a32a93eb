namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    /// <summary>
    /// The environment of the profiler wizard: turns the names of events, actions, columns and comparators into captions.
    /// </summary>
    internal class ProfilerEnvironment
    {
        private readonly CaptionFormatter formatter = new CaptionFormatter();

        /// <summary>
        /// Returns the caption of an Extended Events object name.
        /// </summary>
        public string GetObjectCaption(string name)
        {
            return this.formatter.Format(name);
        }

        /// <summary>
        /// Returns the caption of a column name (as <see cref="GetObjectCaption"/>).
        /// </summary>
        public string GetCaption(string name)
        {
            return this.GetObjectCaption(name);
        }
    }
}

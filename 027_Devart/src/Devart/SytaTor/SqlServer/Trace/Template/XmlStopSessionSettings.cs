using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Defines the stop options for a SQL trace session.
    /// </summary>
    [Serializable]
    public class XmlStopSessionSettings
    {
        /// <summary>
        /// Both values are stored as given; the stop time is kept even when stopping is disabled.
        /// </summary>
        internal static XmlStopSessionSettings Create(bool stopTraceEnabled, DateTime stopTraceAt)
        {
            return new XmlStopSessionSettings()
            {
                StopTraceEnabled = stopTraceEnabled,
                StopTraceAt = stopTraceAt
            };
        }
        /// <summary>
        /// When false, the stop time in StopTraceAt has no effect on the session.
        /// </summary>
        [XmlAttribute("enabled")]
        public bool StopTraceEnabled { get; set; }
        /// <summary>
        /// Gets or sets the date and time when execution of the profiler session will stop.
        /// </summary>
        [XmlAttribute("stopAt")]
        public DateTime StopTraceAt { get; set; }
    }
}

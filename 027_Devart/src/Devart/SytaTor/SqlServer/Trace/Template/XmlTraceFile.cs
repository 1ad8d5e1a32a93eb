using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents information about a trace file used in profiler session.
    /// </summary>
    [Serializable]
    public class XmlTraceFile
    {
        /// <summary>
        /// Neither value is checked, so a null file name is stored as is and is left out of the XML
        /// attributes.
        /// </summary>
        internal static XmlTraceFile Create(string fileName, Guid id)
        {
            return new XmlTraceFile()
            {
                FileName = fileName,
                ID = id
            };
        }

        /// <summary>
        /// Gets the name of the trace file.
        /// </summary>
        [XmlAttribute("filename")]
        public string FileName { get; set; }
        /// <summary>
        /// Gets the unique identifier which is used to link a profiler session event to information about fully expanded, individual batches, which are stored in the list of trace files.
        /// </summary>
        [XmlAttribute("id")]
        public Guid ID { get; set; }
    }
}

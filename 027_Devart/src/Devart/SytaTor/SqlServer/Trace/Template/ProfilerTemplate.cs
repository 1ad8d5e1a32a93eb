using GDzv;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System;
using Devart.ComponentModel;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents a profiler template.
    /// </summary>
    [Serializable]
    [XmlRoot("template")]
    public class ProfilerTemplate
    {
        /// <summary>
        /// Gets the name of the profiler template.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// Gets the group name of the profiler template.
        /// </summary>
        [XmlAttribute("group")]
        public string GroupName { get; set; }

        /// <summary>
        /// Stored as a plain number attribute; this class neither reads nor checks it.
        /// </summary>
        [XmlAttribute("server")]
        public int ServerVersion { get; set; }

        /// <summary>
        /// Gets some text description of the current profiler template.
        /// </summary>
        [XmlElement("description", IsNullable = true)]
        public string Description { get; set; }

        /// <summary>
        /// Gets the information about session which contains list of events and list of actions.
        /// </summary>
        [XmlElement("session")]
        public XmlSession Session { get; set; }

        /// <summary>
        /// Serialized as a "columns" element that holds one "column" element per entry.
        /// </summary>
        [XmlArrayItem("column")]
        [XmlArray("columns")]
        public List<XmlCheckedColumn> Columns { get; set; }

        /// <summary>
        /// The writer is never flushed or disposed here, so buffered output may not reach the
        /// stream when this returns; the caller keeps ownership of the stream.
        /// </summary>
        internal void Save(Stream stream)
        {
            Argument.VerifyNotNull(stream, "stream");
            XmlSerializer serializer = new XmlSerializer(typeof(ProfilerTemplate));
            // The output has no XML declaration, so the encoding is not stated in the file.
            serializer.Serialize(XmlWriter.Create(stream, CreateWriterSettings()), this);
        }


        /// <summary>
        /// Malformed or mismatched XML makes the serializer throw InvalidOperationException; a null
        /// stream fails the argument check first.
        /// </summary>
        internal static ProfilerTemplate Load(Stream stream)
        {
            Argument.VerifyNotNull(stream, "stream");
            XmlSerializer serializer = new XmlSerializer(typeof(ProfilerTemplate));
            return (ProfilerTemplate)serializer.Deserialize(XmlReader.Create(stream, CreateReaderSettings()));
        }

        private static XmlReaderSettings CreateReaderSettings()
        {
            // Comments and whitespace are dropped so that hand-edited templates still deserialize.
            return new XmlReaderSettings()
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                ConformanceLevel = ConformanceLevel.Document
            };
        }
        private static XmlWriterSettings CreateWriterSettings()
        {
            return new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
                Indent = true,
                ConformanceLevel = ConformanceLevel.Document
            };
        }
    }
}

using GDzv;
using System;
using System.Xml.Serialization;
using Devart.ComponentModel;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Defines the configuration options for a SQL trace session .
    /// </summary>
    [Serializable]
    public class XmlSessionSettings
    {
        /// <summary>
        /// Copies only the file size and rollover options; a null settings object fails the
        /// argument check before any copy is made.
        /// </summary>
        internal static XmlSessionSettings Create(FileRolloverOptions sessionSettings)
        {
            Argument.VerifyNotNull(sessionSettings, "SessionSettings");

            // The copy has no link back to the source, so later changes to the session settings
            // are not reflected here.
            return new XmlSessionSettings()
            {
                MaxFileSize = sessionSettings.MaxFileSize,
                RolloverFileEnabled = sessionSettings.RolloverFileEnabled,
                MaxRolloverFiles = sessionSettings.MaxRolloverFiles
            };
        }
        /// <summary>
        /// Gets or sets the maximum size of a trace file.
        /// </summary>
        /// <value>
        /// -1 if there is no limit; otherwise, the size of a trace file in bytes.
        /// </value>
        [XmlAttribute("filesize")]
        public int MaxFileSize { get; set; }
        /// <summary>
        /// Gets or sets the value indicating whether to create new file or overwrite the old one when size of the file exceeded <see cref="MaxFileSize"/>.
        /// </summary>
        [XmlAttribute("rolloverfile")]
        public bool RolloverFileEnabled { get; set; }
        /// <summary>
        /// Gets or sets the maximum number of rollover files. 
        /// </summary>
        [XmlAttribute("maxrolloverfiles")]
        public int MaxRolloverFiles { get; set; }
    }
}

using Devart.SytaTor.IndexManager;
using System;

namespace Devart.SytaTor.IndexManager.ConsoleMode
{
    /// <summary>
    /// Represents the parameters that are used in the console mode of the SQL Index Manager.
    /// </summary>
    public class IndexManagerCommandLineParameters : ConnectableCommandLineParameters
    {
        /// <summary>
        /// Holds the options that the "SqlIndexManagerOptions" attribute writes to the command
        /// line. It is null until a value is assigned.
        /// </summary>
        private IndexManagerOptions options;

        /// <summary>
        /// Path of the fix script. The "execute" and "errorcode" attributes depend only on this
        /// value being non-empty.
        /// </summary>
        private string fixIndexesFilePath;

        /// <summary>
        /// Path of the CSV analysis report, chosen through a save-file dialog in the settings
        /// editor.
        /// </summary>
        private string reportFilePath;

        /// <summary>
        /// Gets or sets the parameters of the SQL Index Manager.
        /// </summary>
        /// <value>The parameters of the SQL Index Manager.</value>
        public IndexManagerOptions Options
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to the file with commands to be executed to fix selected indexes.
        /// </summary>
        public string FixIndexesFilePath
        {
            get
            {
                return fixIndexesFilePath;
            }
            set
            {
                fixIndexesFilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to the file to save the analysis report to.
        /// </summary>
        /// <value>The path to the file to save the analysis report to.</value>
        public string ReportFilePath
        {
            get
            {
                return reportFilePath;
            }
            set
            {
                reportFilePath = value;
            }
        }
    }
}

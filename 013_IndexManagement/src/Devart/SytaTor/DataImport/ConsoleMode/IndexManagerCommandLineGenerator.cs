/*
 * Builds command-line attribute text from index-manager parameters. It writes the index-manager
 * attribute names itself and passes every other name to the connectable base generator. The
 * "SqlIndexManagerOptions" name expands into five separate attributes read from the options
 * object. The "fixindexes" and "report" paths are resolved through GetFileAttributeValue.
 */
using System.Text;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.DataImport.ConsoleMode
{
    public class IndexManagerCommandLineGenerator : ConnectableCommandLineGenerator
    {
        public IndexManagerCommandLineGenerator(IIocContainer container, IndexManagerCommandLineParameters parameters)
            : base(container, parameters)
        {
        }

        /// <summary>
        /// Flag attributes ("analyzeindex", "quiet") are written with a null value. "fixindexes"
        /// has its path fetched here and passed to the formatted helper, while "report" goes
        /// through AppendFileAttributeText.
        /// </summary>
        protected override void AppendAttributeText(StringBuilder sb, string attributeName)
        {
            switch (attributeName)
            {
                case "analyzeindex":
                    AppendFormatedAttributeText(sb, attributeName, null);
                    return;
                case "SqlIndexManagerOptions":
                    AppendIndexManagerOptionsText(sb);
                    return;
                case "fixindexes":
                    AppendFormatedAttributeText(sb, attributeName, GetFileAttributeValue(attributeName));
                    return;
                case "report":
                    AppendFileAttributeText(sb, attributeName);
                    return;
                case "quiet":
                    AppendFormatedAttributeText(sb, attributeName, null);
                    return;
                default:
                    base.AppendAttributeText(sb, attributeName);
                    return;
            }
        }

        /// <summary>
        /// Expands the single options group into five attributes. Numbers go through ToString(), so
        /// a RebuildThreshold of 30 is written as "30", and the two booleans become "Yes" or "No".
        /// </summary>
        private void AppendIndexManagerOptionsText(StringBuilder sb)
        {
            // The cast assumes the constructor received IndexManagerCommandLineParameters; with
            // any other parameter type it throws InvalidCastException.
            IndexManagerOptions options = ((IndexManagerCommandLineParameters)Parameters).Options;
            AppendFormatedAttributeText(sb, "minindexsize", options.MinimumIndexSize.ToString());
            AppendFormatedAttributeText(sb, "reorganizethreshold", options.ReorganizeThreshold.ToString());
            AppendFormatedAttributeText(sb, "rebuildthreshold", options.RebuildThreshold.ToString());
            AppendFormatedAttributeText(sb, "tempdbsort", options.SortInTempdb ? "Yes" : "No");
            AppendFormatedAttributeText(sb, "indexrebuildonline", options.Online ? "Yes" : "No");
        }

        /// <summary>
        /// Maps the two file-bearing attribute names to the paths held by the parameters; the base
        /// class resolves any other name.
        /// </summary>
        protected override string GetFileAttributeValue(string attributeName)
        {
            IndexManagerCommandLineParameters indexManagerCommandLineParameters = (IndexManagerCommandLineParameters)Parameters;
            switch (attributeName)
            {
                case "fixindexes":
                    return indexManagerCommandLineParameters.FixIndexesFilePath;
                case "report":
                    return indexManagerCommandLineParameters.ReportFilePath;
                default:
                    return base.GetFileAttributeValue(attributeName);
            }
        }
    }
}

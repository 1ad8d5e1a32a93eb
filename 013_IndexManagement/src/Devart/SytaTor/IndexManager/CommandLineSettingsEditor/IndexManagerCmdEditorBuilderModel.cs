/*
 * Holds the editor state for the index analysis command and turns it into command text. The
 * enabled attribute keys are rendered by an IndexManagerCommandLineGenerator built once in the
 * constructor from the same parameters object, and execute and pause lines are appended after
 * them. It also registers descriptions for the options and quiet keys.
 */
using Devart.SytaTor.DataImport.ConsoleMode;
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devart.SytaTor.IndexManager.CommandLineSettingsEditor
{
    public class IndexManagerCmdEditorBuilderModel : CmdEditorBuilderModel
    {
        private IndexManagerCommandLineGenerator commandLineGenerator;

        public IndexManagerCmdEditorBuilderModel(IIocContainer container, IndexManagerCommandLineParameters parameters) :
            base(container, parameters)
        {
            commandLineGenerator = new IndexManagerCommandLineGenerator(container, parameters);
        }

        public override string GetCmdText()
        {
            var sb = new StringBuilder();
            var attributes = new List<string>() { "analyzeindex" };

            // Execute and errorcode are kept out of the generator's list, and AppendExecute below
            // receives the fix-script path instead. Pause is emitted last as its own line.
            // Example: with connection, database and execute enabled, the list becomes
            // analyzeindex, connection, database.
            attributes.AddRange(AttributesToEnabledStatus.Where(el => el.Value
                && el.Key != "pause"
                && el.Key != "execute"
                && el.Key != "errorcode").Select(el => el.Key));
            sb.Append(commandLineGenerator.GetCommandLineText(attributes));

            var parameters = (IndexManagerCommandLineParameters)Parameters;
            AppendExecute(sb, parameters.FixIndexesFilePath);

            // This uses the indexer rather than ContainsKey, so a status entry for pause must
            // exist by now or the lookup throws.
            if (AttributesToEnabledStatus["pause"])
            {
                sb.AppendLine().Append("pause");
            }

            return sb.ToString();
        }

        protected override void InitializeDescriptions()
        {
            base.InitializeDescriptions();
            this.attributeDescriptions.Add("SqlIndexManagerOptions", SqlIndexManagerSR.CmdLineSqlIndexManagerOptions);
            this.attributeDescriptions.Add("quiet", SqlIndexManagerSR.CmdLineOptionQuietMode);
        }

        public override string GetGeneratorType() => "IndexManager";
    }
}

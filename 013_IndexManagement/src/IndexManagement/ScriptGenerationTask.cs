/*
 * Builds one T-SQL script for the given indexes: a header for the model's connection, a USE
 * statement for its database, then one block from BuildAlterIndexScript per index using the
 * model's options. The result is stored on the task and read through GetScript after Run finishes;
 * before that it is null.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;
using Devart.Shell;

namespace IndexManagement
{
    internal class ScriptGenerationTask : BackgroundTask
    {
        private IList<IndexItem> indexes;

        private string script;

        public ScriptGenerationTask(OperationContext context, IList<IndexItem> indexes)
            : base(context)
        {
            SetIndexes(indexes);
        }

        private IList<IndexItem> GetIndexes()
        {
            return indexes;
        }

        private void SetIndexes(IList<IndexItem> value)
        {
            indexes = value;
        }

        public string GetScript()
        {
            return script;
        }

        private void SetScript(string value)
        {
            script = value;
        }

        protected override void Execute(CancellationToken cancellationToken)
        {
            // A null or empty list gives an empty script without touching the connection, so no
            // header or USE statement is written.
            if (GetIndexes() == null || GetIndexes().Count == 0)
            {
                SetScript(string.Empty);
                return;
            }

            StringBuilder stringBuilder = new StringBuilder();
            Devart.SytaTor.ISchemaObjectNameConverter schemaObjectNameConversion = GetContext().GetContainer().Resolve<Devart.SytaTor.ISchemaObjectNameConverter>();

            stringBuilder.AppendLine(SytaTorUtils.GenerateScriptHeader(GetContext().GetModel().GetConnection().GetDataConnection(), false));
            // The database name passes through the container's name converter first. "GO" ends
            // without a newline, and the two AppendLine calls per item supply the line break and a
            // blank line; for two indexes the output is header, USE/GO, blank line, script one,
            // blank line, script two.
            stringBuilder.AppendFormat("USE {0}\r\nGO", schemaObjectNameConversion.Validate(GetContext().GetModel().GetConnection().DatabaseName, ValidateOptions.ValidateOnlyAlphabetAndNumeric | ValidateOptions.ValidateReservedDbObjects, null));
            foreach (IndexItem item in GetIndexes())
            {
                // Checking before each index lets a long list stop between scripts. The check
                // after the loop keeps a run cancelled during the last build from storing a
                // script.
                cancellationToken.ThrowIfCancellationRequested();
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();
                stringBuilder.Append(IndexScriptBuilder.BuildAlterIndexScript(item, GetContext().GetModel().GetConnection().GetDataConnection().ServerInformation, schemaObjectNameConversion, GetContext().GetModel().GetOptions(), true, true));
            }

            cancellationToken.ThrowIfCancellationRequested();
            SetScript(stringBuilder.ToString());
        }
    }
}

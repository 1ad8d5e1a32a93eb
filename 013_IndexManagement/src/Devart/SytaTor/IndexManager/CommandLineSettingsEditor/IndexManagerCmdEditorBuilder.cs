/*
 * Configures the command-line settings editor for the index analysis command. It lists nine
 * attribute keys, and for each key it supplies a display name, a starting enabled state taken from
 * the current parameters, a value model with its converter, and an optional dependency check.
 * InitializeModel creates the IndexManagerCmdEditorBuilderModel that every other override reads
 * through BuilderModel, so those overrides rely on it being set first. The dependency checks chain
 * execute to fixindexes and errorcode to both, so errorcode can only be satisfied when execute is
 * too.
 */
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;
using System.Collections.Generic;

namespace Devart.SytaTor.IndexManager.CommandLineSettingsEditor
{
    public class IndexManagerCmdEditorBuilder : CmdEditorBuilder
    {

        public IndexManagerCmdEditorBuilder(IIocContainer container, BaseCommandLineParameters parameters) :
            base(container, parameters) { }

        /// <summary>
        /// This is the keyword the generated command line starts with.
        /// IndexManagerCmdEditorBuilderModel.GetCmdText also hard-codes "analyzeindex", so a change
        /// here must be made there as well.
        /// </summary>
        public override string MainAttributeName => "analyzeindex";

        /// <summary>
        /// These keys are what every switch below matches on. "SqlIndexManagerOptions" is also the
        /// key that OptionsAttributeDialogValueConverter asks the generator to render and that the
        /// model's descriptions register.
        /// </summary>
        protected override IList<CmdAttributeModel> BuildAttributesModel() => new List<CmdAttributeModel>
        {
            GetAttributeModel("connection"),
            GetAttributeModel("database"),
            GetAttributeModel("password"),
            GetAttributeModel("SqlIndexManagerOptions"),
            GetAttributeModel("fixindexes"),
            GetAttributeModel("report"),
            GetAttributeModel("execute"),
            GetAttributeModel("errorcode"),
            GetAttributeModel("quiet")
        };

        /// <summary>
        /// Only errorcode and execute get a predicate, and all other keys get null. Each lambda
        /// reads the live enabled-status map when it is invoked, not when it is created.
        /// </summary>
        protected override AttributeDependencyChecker GetAttributeDependencyCheker(string attributeKey)
        {
            switch (attributeKey)
            {
                case "errorcode":
                    return (p) => IsErrorCodeAttributeDepended(p);
                case "execute":
                    return (p) => IsExecuteAttributeDepended(p);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The cast ties the builder to IndexManagerCommandLineParameters: any other
        /// BaseCommandLineParameters throws InvalidCastException here.
        /// </summary>
        protected override void InitializeModel(BaseCommandLineParameters parameters) =>
            BuilderModel = new IndexManagerCmdEditorBuilderModel(Container, (IndexManagerCommandLineParameters)parameters);

        /// <summary>
        /// Returns true only for fixindexes and report, the two file-path attributes edited through
        /// save-file dialogs. Every other key, unknown ones included, yields false.
        /// </summary>
        protected override bool GetAttributeInputState(string attributeKey)
        {
            if (attributeKey == "fixindexes" || attributeKey == "report")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps keys to localized captions. Password reuses the shared SR.Password string, and
        /// unknown keys fall back to the base implementation.
        /// </summary>
        protected override string GetAttributeName(string attributeKey)
        {
            switch(attributeKey)
            {
                case "connection":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_Connection;
                case "database":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_Database;
                case "password":
                    return SR.Password;
                case "SqlIndexManagerOptions":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_Options;
                case "fixindexes":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_FixIndexes;
                case "report":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_Report;
                case "execute":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_Execute;
                case "errorcode":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_ErrorCode;
                case "quiet":
                    return SqlIndexManagerSR.IndexManagerCmdSettingsEditor_HideCommandLineWindow;
                default:
                    return base.GetAttributeName(attributeKey);
            }
        }

        /// <summary>
        /// The four connection-related attributes start enabled only when the parameters already
        /// hold a value. For example, a DatabaseName of null or "" gives false and "db1" gives
        /// true. The file paths and all other keys defer to the base.
        /// </summary>
        protected override bool GetAttributeEnabledStatus(string attributeKey)
        {
            var parameters = (IndexManagerCommandLineParameters)BuilderModel.Parameters;
            switch (attributeKey)
            {
                case "connection":
                    return (parameters).Connection != null;
                case "database":
                    return !string.IsNullOrEmpty((parameters).DatabaseName);
                case "password":
                    return !string.IsNullOrEmpty(parameters.Password);
                case "SqlIndexManagerOptions":
                    return (parameters).Options != null;
                default:
                    return base.GetAttributeEnabledStatus(attributeKey);
            }
        }

        /// <summary>
        /// Connection and options open dialogs through button-edit models, while database and
        /// password are bound directly to their string properties. The two file paths use save-file
        /// dialogs, with an SQL filter for the fix script and a CSV filter for the report. Execute,
        /// errorcode and quiet get no value model.
        /// </summary>
        protected override CmdAttributeValueModel GetAttributeValueModel(string attributeKey)
        {
            switch (attributeKey)
            {
                case "connection":
                    return new CmdAttributeButtonEditValueModel(BuilderModel, new ConnectionAttributeDialogValueConverter());
                case "database":
                    return new CmdAttributeValueModel(BuilderModel, new AttributeValueConverter<IndexManagerCommandLineParameters>(p => p.DatabaseName));
                case "password":
                    return new CmdAttributeValueModel(BuilderModel, new AttributeValueConverter<IndexManagerCommandLineParameters>(p => p.Password));
                case "SqlIndexManagerOptions":
                    return new CmdAttributeButtonEditValueModel(BuilderModel, new OptionsAttributeDialogValueConverter());
                case "fixindexes":
                    return new CmdAttributeButtonEditValueModel(BuilderModel, new SaveFileDialogValueConverter<IndexManagerCommandLineParameters>(p => p.FixIndexesFilePath, DbStringsRes.SqlFileFilter));
                case "report":
                    return new CmdAttributeButtonEditValueModel(BuilderModel, new SaveFileDialogValueConverter<IndexManagerCommandLineParameters>(p => p.ReportFilePath, CompareSR.FileFilterCSV));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Satisfied only when a fix-script path is set and both fixindexes and execute are marked
        /// enabled. ContainsKey guards each lookup, so a key not yet recorded reads as false
        /// instead of throwing. Example: path "fix.sql" with fixindexes true and execute false
        /// gives false.
        /// </summary>
        private bool IsErrorCodeAttributeDepended(BaseCommandLineParameters parameters)
        {
            var iiparams = parameters as IndexManagerCommandLineParameters;

            return !string.IsNullOrEmpty(iiparams.FixIndexesFilePath)
                && BuilderModel.AttributesToEnabledStatus.ContainsKey("fixindexes") 
                && BuilderModel.AttributesToEnabledStatus["fixindexes"]
                && BuilderModel.AttributesToEnabledStatus.ContainsKey("execute")
                && BuilderModel.AttributesToEnabledStatus["execute"];
        }

        /// <summary>
        /// Same test without the execute condition. Path "fix.sql" with fixindexes enabled gives
        /// true, while an empty path gives false whatever the flags say.
        /// </summary>
        private bool IsExecuteAttributeDepended(BaseCommandLineParameters parameters)
        {
            var iiparams = parameters as IndexManagerCommandLineParameters;

            return !string.IsNullOrEmpty(iiparams.FixIndexesFilePath)
                && BuilderModel.AttributesToEnabledStatus.ContainsKey("fixindexes")
                && BuilderModel.AttributesToEnabledStatus["fixindexes"];
        }
    }
}

using System;
using System.Windows.Forms;
using System.Threading.Tasks;
// using Devart.Common;  (no type of it is used here, and no assembly of the build has it)
// using Devart.Common.LightFramework;  (no type of it is used here, and no assembly of the build has it)
// using Devart.SytaTor.IntelliSense.Context;  (no type of it is used here, and no assembly of the build has it)
using Devart.SytaTor.SchemaTools.Wizards.ViewModels;
// using Devart.Data;  (no type of it is used here, and no assembly of the build has it)
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
// using Devart.SytaTor.DbObjects.SqlServer.CommandBuilders;  (no type of it is used here, and no assembly of the build has it)
// using Devart.SytaTor.SqlServer.ServerExplorer;  (no type of it is used here, and no assembly of the build has it)
// using Devart.SytaTor.SchemaTools.Projects;  (no type of it is used here, and no assembly of the build has it)
using System.Threading;
using Devart.SytaTor.Wizards;
// using Devart.SytaTor.SchemaTools.SqlServer.Services;  (no type of it is used here, and no assembly of the build has it)
using Environment = System.Environment;

namespace Devart.SytaTor.SchemaTools.SqlServer.Wizards.ViewModels
{
    /// <summary>
    /// Wizard step holding the target connection and database; an empty database is shown as "as in
    /// script" so the script's own database context applies.
    /// </summary>
    internal class ExecuteScriptConnectionViewModel : ExecuteScriptConnectionViewModelBase, ISupportedAsyncConnectionInitialize
    {
        private CancellationTokenSource _cancellationTokenSource;

        public ExecuteScriptConnectionViewModel(ExecuteScriptWizard wizard) 
            : base(wizard)
        {
            DatabaseComboBoxPresenter = new w8tq.ScriptDatabaseComboBoxPresenter(false) {ConnectionSupport = ConnectionSupport};
        }


        public override void Dispose()
        {
            _cancellationTokenSource?.Cancel();
        }

        public override void CustomizeDatabaseBinding(Binding databaseBinding)
        {
            databaseBinding.FormattingEnabled = true;
            // Null or empty database is displayed as the "as in script" text.
            databaseBinding.Format += (s, be) => {be.Value = string.IsNullOrEmpty((string)be.Value) 
                ? SchemaToolsSR.AsInScript
                : be.Value;};
            databaseBinding.Parse += (s, be) =>
            {
                // Maps the "as in script" text back to null, so the display text is never stored
                // as a database name.
                be.Value = SchemaToolsSR.AsInScript == be.Value as string
                    ? null 
                    : be.Value;
            };
        }

        /// <summary>
        /// Blocks continuing while a cancellation source is held.
        /// </summary>
        public override bool CanContinue => base.CanContinue && _cancellationTokenSource == null;


        /// <summary>
        /// Missing connection, server information or property all count as not cloud-hosted.
        /// </summary>
        public bool IsAzure => (bool?)Wizard.ConnectionSupport?.ServerInformation?.GetProperty("IsSqlAzure") ?? false;

        /// <summary>
        /// Warns only when a specific database is chosen.
        /// </summary>
        public override bool WarningVisible => !string.IsNullOrEmpty(DatabaseName);

        public override string WarningText => Devart.SytaTor.SqlServer.MsSqlSR.WarningExecuteToSchema;

        public event Func<CancellationToken, Task> SelectConnectionActionAsync;
    }
}

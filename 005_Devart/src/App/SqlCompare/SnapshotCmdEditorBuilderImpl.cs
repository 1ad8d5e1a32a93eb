/*
 * Adds a "decrypt" flag to the snapshot command-line editor builder. The flag is inserted third in
 * the attribute list and has no value editor. Its label comes from a resource string, and its
 * enabled state is read from the parameters' NeedDecrypt.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;
using Devart.Shell;
using System.Collections.Generic;


namespace App.SqlCompare
{
    internal class SnapshotCmdEditorBuilderImpl : SnapshotCmdEditorBuilder
    {
        public SnapshotCmdEditorBuilderImpl(IIocContainer iocContainer, SnapshotCommandLineParameters parameters)
        : base(iocContainer, parameters)
        {
        }

        protected override IList<CmdAttributeViewModel> BuildAttributesViewModel()
        {
            IList<CmdAttributeViewModel> res = base.BuildAttributesViewModel();

            // Index 2 places the flag third, so the base list must already hold at least two
            // entries or the insert fails.
            res.Insert(2, this.GetAttributeViewModel("decrypt", null, false, true));

            return res;
        }

        protected override CmdAttributeValueViewModel GetAttributeValueViewModel(string name)
        {
            // Decrypt is an on/off flag, so it gets no value editor.
            if (name == "decrypt")
                return null;

            return base.GetAttributeValueViewModel(name);
        }

        protected override string GetAttributeName(string name)
        {
            if (name == "decrypt")
                return MsSqlSR.SchemaComparison_DecryptEncryptedObjects;

            return base.GetAttributeName(name);
        }

        protected override bool GetAttributeEnabledStatus(string name)
        {
            // The cast runs before the name check, so every call, whatever the name, needs
            // Model.Parameters to be SnapshotCommandLineParameters.
            SnapshotCommandLineParameters param = (SnapshotCommandLineParameters)this.Model.Parameters;

            if (name == "decrypt")
                return param.NeedDecrypt;

            return base.GetAttributeEnabledStatus(name);
        }
    }
}

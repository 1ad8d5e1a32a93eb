/*
 * Lets the settings editor edit and display the index manager options attribute. GetDialogValue
 * shows the options dialog loaded with a clone of the current options and returns that clone on
 * OK. GetValueFromModel renders the current options as a single command-line fragment, and
 * SetValueToModel stores an accepted value back into the parameters.
 */
using Devart.SytaTor.Data.Interfaces;
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using IndexManagement;

namespace Devart.SytaTor.IndexManager.CommandLineSettingsEditor
{
    public class OptionsAttributeDialogValueConverter :
        IAttributeDialogValueConverter
    {
        public bool GetDialogValue(out object newValue, UI.CommandLineSettingsEditor.CmdEditorBuilderModel model)
        {
            // Working on a clone leaves the model's Options untouched when the dialog is
            // cancelled; only SetValueToModel replaces them.
            var parameters = (IndexManagerOptions)((IndexManagerCommandLineParameters)model.Parameters).Options.Clone();

            using (var dialog = new IndexManagerOptionsDialog(null))
            {
                dialog.LoadOptions(parameters);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    newValue = parameters;
                    return true;
                }
            }

            // Reached on any dialog result other than OK, which reports no new value.
            newValue = null;
            return false;
        }

        public object GetValueFromModel(UI.CommandLineSettingsEditor.CmdEditorBuilderModel model)
        {
            var parameters = (IndexManagerCommandLineParameters)model.Parameters;

            // NeedAssemblyName is switched off only for this rendering and is set back to true
            // afterwards, whatever it was before. Multi-line generator output is flattened, so two
            // lines become one line joined by a space, and the result is trimmed.
            parameters.NeedAssemblyName = false;
            var value = new Devart.SytaTor.DataImport.ConsoleMode.IndexManagerCommandLineGenerator(model.Container, parameters).GetCommandLineText(
                new List<string> { "SqlIndexManagerOptions" }).Replace(Environment.NewLine, " ").Trim();
            parameters.NeedAssemblyName = true;

            return value;
        }

        public void SetValueToModel(UI.CommandLineSettingsEditor.CmdEditorBuilderModel model, object value)
        {
            ((IndexManagerCommandLineParameters)model.Parameters).Options = (IndexManagerOptions)value;
        }
    }
}

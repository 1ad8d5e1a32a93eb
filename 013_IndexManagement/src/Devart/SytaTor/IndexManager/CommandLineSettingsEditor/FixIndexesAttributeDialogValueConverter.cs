/*
 * Connects the fix-indexes file path in the index manager command-line parameters to a settings
 * editor attribute. It reads and writes the path on the model, and picks a new one through a
 * save-file dialog filtered to SQL files.
 */
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.IndexManager.CommandLineSettingsEditor
{
	public class FixIndexesAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
	{
		public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
		{
			IndexManagerCommandLineParameters indexManagerCommandLineParameters = (IndexManagerCommandLineParameters)model.Parameters;
			newValue = null;
			// The helper gets the current path and the SQL filter, and its boolean result is
			// passed straight back to the caller.
			if (CmdSettingsEditorUtils.GetSaveFileDialogValue(out newValue, indexManagerCommandLineParameters.FixIndexesFilePath, new object[]
			{
				DbStringsRes.SqlFileFilter
			}))
			{
				return true;
			}
			return false;
		}

		public object GetValueFromModel(CmdEditorBuilderModel model)
		{
			return ((IndexManagerCommandLineParameters)model.Parameters).FixIndexesFilePath;
		}

		public void SetValueToModel(CmdEditorBuilderModel model, object value)
		{
			IndexManagerCommandLineParameters indexManagerCommandLineParameters = (IndexManagerCommandLineParameters)model.Parameters;
			// A null value clears the path, and a value that is not a string throws
			// InvalidCastException.
			indexManagerCommandLineParameters.FixIndexesFilePath = (string)value;
		}
	}
}

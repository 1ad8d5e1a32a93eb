namespace Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces
{
	/// <summary>
	/// An attribute value that is chosen in a dialog (a file, a connection, options).
	/// </summary>
	public interface IAttributeDialogValueConverter : IAttributeValueConverter
	{
		/// <summary>
		/// Shows the dialog; false when the user cancels it.
		/// </summary>
		bool GetDialogValue(out object newValue, CmdEditorBuilderModel model);
	}
}

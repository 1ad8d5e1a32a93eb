namespace Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces
{
	/// <summary>
	/// Reads and writes the value of one attribute in the parameters of a settings editor's
	/// model.
	/// </summary>
	public interface IAttributeValueConverter
	{
		object GetValueFromModel(CmdEditorBuilderModel model);

		void SetValueToModel(CmdEditorBuilderModel model, object value);
	}
}

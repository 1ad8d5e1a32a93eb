using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.Models
{
	/// <summary>
	/// The value of an attribute of a settings editor, read from and written to the model's
	/// parameters by its converter.
	/// </summary>
	public class CmdAttributeValueModel
	{
		public CmdAttributeValueModel(CmdEditorBuilderModel model, IAttributeValueConverter converter)
		{
			Model = model;
			Converter = converter;
		}

		public CmdEditorBuilderModel Model { get; private set; }

		protected IAttributeValueConverter Converter { get; private set; }

		public object Value
		{
			get { return Converter.GetValueFromModel(Model); }
			set
			{
				Converter.SetValueToModel(Model, value);
				Model.OnModelDataChanged();
			}
		}
	}
}

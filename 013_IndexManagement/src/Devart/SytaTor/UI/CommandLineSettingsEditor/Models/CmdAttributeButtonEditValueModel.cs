using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.Models
{
	/// <summary>
	/// An attribute value shown with a button that opens the converter's dialog.
	/// </summary>
	internal class CmdAttributeButtonEditValueModel : CmdAttributeValueModel
	{
		public CmdAttributeButtonEditValueModel(CmdEditorBuilderModel model, IAttributeDialogValueConverter converter)
			: base(model, converter)
		{
		}

		/// <summary>
		/// Opens the dialog and takes the value chosen in it; false when it is cancelled.
		/// </summary>
		public bool EditInDialog()
		{
			object value;
			if (!((IAttributeDialogValueConverter)Converter).GetDialogValue(out value, Model))
			{
				return false;
			}
			Value = value;
			return true;
		}
	}
}

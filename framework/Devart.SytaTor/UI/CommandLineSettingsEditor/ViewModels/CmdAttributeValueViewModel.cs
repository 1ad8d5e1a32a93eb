using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels
{
	/// <summary>
	/// The value of an attribute of the command-line settings editor as its editor shows it.
	/// </summary>
	public class CmdAttributeValueViewModel : CmdAttributeValueModel
	{
		public CmdAttributeValueViewModel(CmdEditorBuilderModel model, IAttributeValueConverter converter)
			: base(model, converter)
		{
		}
	}
}

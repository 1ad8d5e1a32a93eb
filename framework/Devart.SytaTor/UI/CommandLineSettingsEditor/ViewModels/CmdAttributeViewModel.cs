using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels
{
	/// <summary>
	/// An attribute of the command-line settings editor as its list shows it.
	/// </summary>
	public class CmdAttributeViewModel : CmdAttributeModel
	{
		public CmdAttributeViewModel(CmdEditorBuilderModel model, string key, string name, bool enabled, bool hasInput, CmdAttributeValueModel valueModel, AttributeDependencyChecker dependencyChecker)
			: base(model, key, name, enabled, hasInput, valueModel, dependencyChecker)
		{
		}
	}
}

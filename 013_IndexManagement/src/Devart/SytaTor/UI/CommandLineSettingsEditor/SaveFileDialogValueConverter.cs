using System;
using System.Linq.Expressions;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// A file path of the parameters chosen in a save-file dialog with the given filter.
	/// </summary>
	internal class SaveFileDialogValueConverter<T> : AttributeValueConverter<T>, IAttributeDialogValueConverter where T : BaseCommandLineParameters
	{
		private readonly string filter;

		public SaveFileDialogValueConverter(Expression<Func<T, string>> property, string filter)
			: base(property)
		{
			this.filter = filter;
		}

		public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
		{
			return CmdSettingsEditorUtils.GetSaveFileDialogValue(out newValue, (string)GetValueFromModel(model), filter);
		}
	}
}

using System.ComponentModel;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels
{
	/// <summary>
	/// An attribute of the command-line settings editor as its list shows it.
	/// </summary>
	public class CmdAttributeViewModel : CmdAttributeModel, INotifyPropertyChanged
	{
		private string attributeName;

		public CmdAttributeViewModel(CmdEditorBuilderModel model, string key, string name, bool enabled, bool hasInput, CmdAttributeValueModel valueModel, AttributeDependencyChecker dependencyChecker)
			: base(model, key, name, enabled, hasInput, valueModel, dependencyChecker)
		{
		}

		/// <summary>
		/// An attribute made of its properties; a nested attribute names the attribute and value
		/// it belongs to (null for one at the top of the list).
		/// </summary>
		public CmdAttributeViewModel(GeneralAttributeProperties attributeProperties, CmdEditorBuilderModel editorModel, CmdAttributeViewModel parentAttribute, CmdAttributeValueViewModel parentAttributeValue)
			: base(editorModel, attributeProperties.Key, attributeProperties.Name, attributeProperties.Enabled, attributeProperties.HasInput, attributeProperties.ValueModel, attributeProperties.DependencyChecker)
		{
			ParentAttribute = parentAttribute;
			ParentAttributeValue = parentAttributeValue;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public CmdAttributeViewModel ParentAttribute { get; private set; }

		public CmdAttributeValueViewModel ParentAttributeValue { get; private set; }

		/// <summary>
		/// The caption the list shows; the attribute's name until it is set.
		/// </summary>
		public string AttributeName
		{
			get { return attributeName ?? Name; }
			set { attributeName = value; }
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

using System;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.Models
{
	/// <summary>
	/// An attribute (option) of a settings editor: its key, caption, whether it is switched on,
	/// whether it takes a value and how, and what it depends on. Switching it records the state
	/// in the model's AttributesToEnabledStatus.
	/// </summary>
	public class CmdAttributeModel
	{
		private readonly CmdEditorBuilderModel model;
		private readonly AttributeDependencyChecker dependencyChecker;

		public CmdAttributeModel(CmdEditorBuilderModel model, string key, string name, bool enabled, bool hasInput, CmdAttributeValueModel valueModel, AttributeDependencyChecker dependencyChecker)
		{
			this.model = model;
			this.dependencyChecker = dependencyChecker;
			Key = key;
			Name = name;
			HasInput = hasInput;
			ValueModel = valueModel;
			model.AttributesToEnabledStatus[key] = enabled;
		}

		/// <summary>
		/// The model of the editor the attribute belongs to.
		/// </summary>
		public CmdEditorBuilderModel Model
		{
			get { return model; }
		}

		public string Key { get; private set; }

		public string Name { get; private set; }

		/// <summary>
		/// The attribute takes a value that is typed or chosen (ValueModel).
		/// </summary>
		public bool HasInput { get; private set; }

		public CmdAttributeValueModel ValueModel { get; private set; }

		public string Description
		{
			get { return model.GetAttributeDescription(Key); }
		}

		public bool Enabled
		{
			get { return model.AttributesToEnabledStatus[Key] && IsAvailable; }
			set { model.AttributesToEnabledStatus[Key] = value; }
		}

		/// <summary>
		/// False while the attribute's dependency is not met; it is then not written.
		/// </summary>
		public bool IsAvailable
		{
			get { return dependencyChecker == null || dependencyChecker(model.Parameters); }
		}
	}
}

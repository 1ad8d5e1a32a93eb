namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// What an attribute of a settings editor is made of: its key, caption, initial state,
	/// whether it takes a value, the value's model and its dependency.
	/// </summary>
	public class GeneralAttributeProperties
	{
		public GeneralAttributeProperties(string key, string name, bool enabled, bool hasInput, Models.CmdAttributeValueModel valueModel, AttributeDependencyChecker dependencyChecker)
		{
			Key = key;
			Name = name;
			Enabled = enabled;
			HasInput = hasInput;
			ValueModel = valueModel;
			DependencyChecker = dependencyChecker;
		}

		public string Key { get; private set; }

		public string Name { get; private set; }

		public bool Enabled { get; private set; }

		public bool HasInput { get; private set; }

		public Models.CmdAttributeValueModel ValueModel { get; private set; }

		public AttributeDependencyChecker DependencyChecker { get; private set; }
	}
}

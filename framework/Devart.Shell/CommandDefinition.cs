namespace Devart.Shell
{
	/// <summary>
	/// A command as a module registered it through ICommandsIntegration.Add.
	/// </summary>
	internal sealed class CommandDefinition
	{
		public string Name;
		public string Group;
		public string Category;
		public string Text;
		public string ToolTip;
		public int ImageId;
		public CommandBehaviour Behaviour;
	}
}

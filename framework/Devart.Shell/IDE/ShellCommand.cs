namespace Devart.Shell.IDE
{
	/// <summary>
	/// A command of the main window's menus as the modules' handlers see it; its state starts from
	/// the command's CommandBehaviour each time it is updated.
	/// </summary>
	internal sealed class ShellCommand : ICommand
	{
		private readonly CommandDefinition definition;

		public ShellCommand(CommandDefinition definition)
		{
			this.definition = definition;
			Checked = (definition.Behaviour & CommandBehaviour.DefaultChecked) != 0;
			Reset();
		}

		public CommandDefinition Definition
		{
			get { return definition; }
		}

		public string Name
		{
			get { return definition.Name; }
		}

		public string Group
		{
			get { return definition.Group; }
		}

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public bool Checked { get; set; }

		public string Text
		{
			get { return definition.Text; }
		}

		public string ToolTip
		{
			get { return definition.ToolTip; }
		}

		public int ImageId
		{
			get { return definition.ImageId; }
		}

		/// <summary>
		/// The state the command's behaviour gives before any handler has its say.
		/// </summary>
		public void Reset()
		{
			CommandBehaviour behaviour = definition.Behaviour;
			Enabled = (behaviour & CommandBehaviour.DefaultDisabled) == 0;
			Visible = (behaviour & CommandBehaviour.DefaultInvisible) == 0;
			if ((behaviour & CommandBehaviour.Checkable) == 0)
			{
				Checked = (behaviour & CommandBehaviour.DefaultChecked) != 0;
			}
		}
	}
}

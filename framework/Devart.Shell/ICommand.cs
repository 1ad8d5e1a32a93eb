namespace Devart.Shell
{
	/// <summary>
	/// A command of the host as its handlers see it: the update handler sets whether it is
	/// enabled and shown.
	/// </summary>
	public interface ICommand
	{
		string Name { get; }

		string Group { get; }

		bool Enabled { get; set; }

		bool Visible { get; set; }

		bool Checked { get; set; }

		/// <summary>
		/// The menu text of the command.
		/// </summary>
		string Text { get; }

		string ToolTip { get; }

		/// <summary>
		/// The image of the command in the image repository; -1 for none.
		/// </summary>
		int ImageId { get; }
	}
}

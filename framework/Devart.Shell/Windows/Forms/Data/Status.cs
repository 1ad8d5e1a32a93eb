namespace Devart.Windows.Forms.Data
{
	/// <summary>
	/// A status message with its kind.
	/// </summary>
	public class Status
	{
		public Status(StatusKind kind, string text)
		{
			Kind = kind;
			Text = text;
		}

		public StatusKind Kind { get; private set; }

		public string Text { get; private set; }
	}
}

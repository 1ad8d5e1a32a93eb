namespace Devart.SytaTor.Copilot.ViewModel.Message
{
	/// <summary>
	/// Turns a message's markdown text into the text the message view shows.
	/// </summary>
	public interface IMarkdownFormatter
	{
		string Format(string text);
	}
}

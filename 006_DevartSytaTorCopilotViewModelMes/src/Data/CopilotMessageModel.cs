namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// One message of a Copilot conversation.
	/// </summary>
	public class CopilotMessageModel
	{
		public CopilotMessageModel(string text)
		{
			Text = text;
		}

		/// <summary>
		/// The message's text as it was typed or received.
		/// </summary>
		public string Text { get; set; }
	}
}

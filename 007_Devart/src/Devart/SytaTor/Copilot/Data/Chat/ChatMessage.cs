namespace Devart.SytaTor.Copilot.Data.Chat
{
	/// <summary>
	/// A message of the conversation as the assistant service gets it.
	/// </summary>
	public class ChatMessage
	{
		public const string UserRole = "user";

		public const string AssistantRole = "assistant";

		public const string ToolRole = "tool";

		public ChatMessage(string role, string content, string name = null)
		{
			Role = role;
			Content = content;
			Name = name;
		}

		public string Role { get; private set; }

		public string Content { get; private set; }

		/// <summary>
		/// The tool a tool message answers for.
		/// </summary>
		public string Name { get; private set; }
	}
}

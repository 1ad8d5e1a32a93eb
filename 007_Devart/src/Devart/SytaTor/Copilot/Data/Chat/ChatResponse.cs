using System.Collections.Generic;

namespace Devart.SytaTor.Copilot.Data.Chat
{
	/// <summary>
	/// The assistant's answer: a reply, or a call of one of the tools offered.
	/// </summary>
	public class ChatResponse
	{
		public string Reply { get; set; }

		public string ToolName { get; set; }

		public IDictionary<string, string> ToolArguments { get; set; }

		public bool IsToolCall
		{
			get
			{
				return !string.IsNullOrEmpty(ToolName);
			}
		}
	}
}

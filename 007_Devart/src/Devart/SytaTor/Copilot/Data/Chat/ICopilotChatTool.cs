using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Devart.SytaTor.Copilot.Data.Chat
{
	/// <summary>
	/// A tool the assistant may call during a conversation.
	/// </summary>
	public interface ICopilotChatTool
	{
		string Name { get; }

		string Description { get; }

		IEnumerable<ChatToolParameter> Parameters { get; }

		/// <summary>
		/// Runs the call and returns the text handed back to the assistant.
		/// </summary>
		Task<string> InvokeAsync(ParametersMap parameters, CancellationToken cancellationToken);
	}
}

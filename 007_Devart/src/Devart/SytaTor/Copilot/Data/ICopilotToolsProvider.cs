using System.Collections.Generic;
using Devart.SytaTor.Copilot.Data.Chat;

namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// The tools a provider offers to the assistant.
	/// </summary>
	public interface ICopilotToolsProvider
	{
		IEnumerable<ICopilotChatTool> GetTools(CopilotContext context);
	}
}

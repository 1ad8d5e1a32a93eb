using Devart.SytaTor.Copilot.Data;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Makes the owners a tool call resolves names in.
	/// </summary>
	public interface IDefaultNameMapFactory
	{
		IDefaultNameMap Create(CopilotContext context, ParametersMap parameters);
	}
}

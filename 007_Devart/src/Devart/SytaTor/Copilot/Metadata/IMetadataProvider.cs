using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Copilot.Data;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Answers one kind of metadata question with text for the assistant.
	/// </summary>
	public interface IMetadataProvider
	{
		Task<string> GetMetadataAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken);
	}
}

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// A metadata provider whose answer is a list of declarations.
	/// </summary>
	public interface IDeclarationMetadataProvider : IMetadataProvider
	{
		Task<IEnumerable<IDeclaration>> GetDeclarationsAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken);
	}
}

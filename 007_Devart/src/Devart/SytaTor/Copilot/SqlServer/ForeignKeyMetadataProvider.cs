/*
 * Returns the tables for the foreign-key tool from the base class. Before returning, it also runs
 * the provider registered under Table|View|Column with the same context, parameters and token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Metadata;
using Devart.SytaTor.DeclarationRepository;
using Devart.Shell;

namespace Devart.SytaTor.Copilot.SqlServer
{
	internal class ForeignKeyMetadataProvider : Metadata.ForeignKeyMetadataProvider
	{
		public ForeignKeyMetadataProvider(IIocContainer container) : base(container)
		{
		}

		protected override async Task<IEnumerable<IDeclaration>> GetTablesAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			IEnumerable<IDeclaration> declarations = await base.GetTablesAsync(context, parameters, cancellationToken);
			// The declarations this call yields are discarded, and the base table list is returned
			// unchanged. The call is awaited, so it completes, or throws, before this method
			// returns.
			await ((IDeclarationMetadataProvider)Container.Resolve<ICopilotMetadataProvider>().GetMetadataProvider(DeclarationType.Table | DeclarationType.View | DeclarationType.Column)).GetDeclarationsAsync(context, parameters, cancellationToken);
			return declarations;
		}
	}
}

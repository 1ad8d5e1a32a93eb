using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Answers routine parameters through the procedure's or the function's parameter provider, as
	/// the object type parameter says (a procedure when it names neither).
	/// </summary>
	public class RoutineParametersMetadataProvider : MetadataProviderBase, IMetadataProvider
	{
		private readonly BitSet scope;

		public RoutineParametersMetadataProvider(IIocContainer container, BitSet scope)
			: base(container)
		{
			this.scope = scope;
		}

		public Task<string> GetMetadataAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			string typeName;
			DbObjectType objectType = parameters.TryGet(ChatToolParameters.ObjectType.Name, out typeName) ? Container.Resolve<IDbObjectTypeConverter>().FromString(typeName) : DbObjectType.Procedure;
			BitSet routine = objectType == DbObjectType.Function ? DeclarationType.Function : DeclarationType.Procedure;
			return Container.Resolve<ICopilotMetadataProvider>().GetMetadataProvider(routine | DeclarationType.Parameter).GetMetadataAsync(context, parameters, cancellationToken);
		}
	}
}

/*
 * A chat tool with the fixed name ObjectsNames that always asks the provider for
 * CopilotDeclarationType.AllObjectsNames, whatever object type is requested. The object type
 * reaches that provider only inside the call's parameters, and the scope name only shapes the
 * description.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devart.ComponentModel;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Data.Chat;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// The tool that lists the names of the objects in a scope (the database).
	/// </summary>
	public class ObjectsNamesMetadataTool : ICopilotChatTool
	{
		private readonly CopilotContext context;

		public ObjectsNamesMetadataTool(CopilotContext context, ChatToolParameter objectTypeParameter, string scopeName)
		{
			this.context = Argument.VerifyNotNull(context, "context");
			Name = "ObjectsNames";
			Description = "Returns the names of the objects of the " + scopeName;
			Parameters = new[] { objectTypeParameter };
		}

		public string Name { get; private set; }

		public string Description { get; private set; }

		public IEnumerable<ChatToolParameter> Parameters { get; private set; }

		public Task<string> InvokeAsync(ParametersMap parameters, CancellationToken cancellationToken)
		{
			// The container is taken from the context, so the provider is resolved from the same
			// container the context carries.
			return context.Container.Resolve<ICopilotMetadataProvider>().GetMetadataProvider(CopilotDeclarationType.AllObjectsNames).GetMetadataAsync(context, parameters, cancellationToken);
		}
	}
}

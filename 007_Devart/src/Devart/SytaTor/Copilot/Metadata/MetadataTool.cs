/*
 * Exposes one metadata lookup to the chat as a tool. The caller fixes its name, description,
 * parameters and declaration type. Each invocation resolves ICopilotMetadataProvider from the
 * container, asks it for the provider of that declaration type, and passes on the call's
 * parameters together with the context stored at construction.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Data.Chat;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// A tool that answers with the metadata provider registered for its declaration type.
	/// </summary>
	public class MetadataTool : ICopilotChatTool
	{
		private readonly IIocContainer container;
		private readonly CopilotContext context;
		/// <summary>
		/// Chooses which metadata provider answers; it is fixed for the tool's lifetime and exposed
		/// through DeclarationType.
		/// </summary>
		private readonly BitSet declarationType;

		public MetadataTool(IIocContainer container, CopilotContext context, string name, string description, BitSet declarationType, params ChatToolParameter[] parameters)
		{
			this.container = Argument.VerifyNotNull(container, "container");
			this.context = Argument.VerifyNotNull(context, "context");
			Name = name;
			Description = description;
			this.declarationType = declarationType;
			Parameters = parameters;
		}

		public string Name { get; private set; }

		public string Description { get; private set; }

		public IEnumerable<ChatToolParameter> Parameters { get; private set; }

		public BitSet DeclarationType
		{
			get
			{
				return declarationType;
			}
		}

		public Task<string> InvokeAsync(ParametersMap parameters, CancellationToken cancellationToken)
		{
			// The provider is looked up on every call rather than once at construction, so the
			// tool uses whatever the container returns at that moment.
			return container.Resolve<ICopilotMetadataProvider>().GetMetadataProvider(declarationType).GetMetadataAsync(context, parameters, cancellationToken);
		}
	}
}

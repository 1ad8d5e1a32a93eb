/*
 * Builds the base name map, then sets its current Schema owner from the tool call's parameters.
 */
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Metadata;
using Devart.SytaTor.DeclarationRepository;
using Devart.Shell;

namespace Devart.SytaTor.Copilot.SqlServer
{
	internal class DefaultNameMapFactory : Metadata.DefaultNameMapFactory
	{
		public DefaultNameMapFactory(IIocContainer container) : base(container)
		{
		}

		public override SytaTor.IDefaultNameMap Create(CopilotContext context, ParametersMap parameters)
		{
			SytaTor.IDefaultNameMap defaultNameMap = base.Create(context, parameters);
			string schemaName;
			// A call carrying a schema such as "sales" sets that schema as current owner. Without
			// a schema parameter the owner is "dbo", so this factory always sets a schema.
			if (parameters.TryGet(ChatToolParameters.SchemaName.Name, out schemaName))
			{
				defaultNameMap.SetCurrentOwner(DeclarationType.Schema, schemaName);
			}
			else
			{
				defaultNameMap.SetCurrentOwner(DeclarationType.Schema, "dbo");
			}
			return defaultNameMap;
		}
	}
}

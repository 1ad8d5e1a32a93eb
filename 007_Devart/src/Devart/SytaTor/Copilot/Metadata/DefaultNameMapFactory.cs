/*
 * Creates the default-name map for a tool call. When the context names a database, the map starts
 * with that database as its current database owner.
 */
using Devart.ComponentModel;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Starts a tool call's names in the context's database.
	/// </summary>
	public class DefaultNameMapFactory : IDefaultNameMapFactory
	{
		public DefaultNameMapFactory(IIocContainer container)
		{
			Container = Argument.VerifyNotNull(container, "container");
		}

		protected IIocContainer Container { get; private set; }

		public virtual IDefaultNameMap Create(CopilotContext context, ParametersMap parameters)
		{
			var map = new DefaultNameMap();
			// A null or empty database leaves the map with no owner set.
			if (!string.IsNullOrEmpty(context.Database))
			{
				map.SetCurrentOwner(DeclarationType.Database, context.Database);
			}
			return map;
		}
	}
}

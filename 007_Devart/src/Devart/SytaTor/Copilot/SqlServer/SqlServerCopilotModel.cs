using System.Collections.Generic;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Data.Chat;

namespace Devart.SytaTor.Copilot.SqlServer
{
	/// <summary>
	/// The conversation about a SQL Server database: offers the SQL Server metadata tools.
	/// </summary>
	internal class SqlServerCopilotModel : CopilotModel
	{
		private readonly IIocContainer container;

		public SqlServerCopilotModel(IIocContainer container, AiAssistantClientFactory clientFactory)
			: base(clientFactory)
		{
			this.container = Argument.VerifyNotNull(container, "container");
		}

		protected override IEnumerable<ICopilotChatTool> GetTools()
		{
			return container.Resolve<ICopilotToolsProvider>().GetTools(Context);
		}
	}
}

/*
 * Registers data comparison commands when the DataComparerUI feature is on. Once attached to the
 * shell, it creates compare command handlers bound to the module's command target and the SQL
 * database compare constants.
 */
using System.Runtime.InteropServices;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Integration.Interfaces;
using App.SqlCompare;

namespace Devart.SytaTor.SqlServer
{
	[Module("305B01ED-5C46-4d9f-8C2A-D06638C966EF", false, Feature = "DataComparer")]
	[Guid("305B01ED-5C46-4d9f-8C2A-D06638C966EF")]
	class SqlDataCompareModule : ModuleBase
	{
		private CompareModuleCommandHandlers moduleCommandHandlers;

		public SqlDataCompareModule()
		{
		}

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);

			// True only when no DataComparison DatabaseCompare command is registered yet, and the
			// value goes to AddDataCompareCommands as its last argument.
			bool existComparison = !commands.Contains("DataComparison", "DatabaseCompare");

			if (ServiceManager.Features.IsAvailable("DataComparerUI"))
			{
                CompareUI.AddDataCompareCommands(SqlDatabaseCompareConsts.GetInstance(), ServiceManager.Shell.IdeType == IdeType.Stand_Alone,
                    commands, existComparison);
			}
		}
		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);

			this.moduleCommandHandlers = new SqlCompareModuleCommandHandlers(this.CommandTarget, SqlDatabaseCompareConsts.GetInstance());
		}
	}
}

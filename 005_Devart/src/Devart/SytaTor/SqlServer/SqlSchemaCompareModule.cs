/*
 * Registers schema comparison commands when the SchemaComparerUI feature is on. Once attached to
 * the shell, it creates compare command handlers bound to the module's command target and the SQL
 * data compare constants.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Integration;
using Devart.Shell.Integration.Interfaces;
using App.SqlCompare;

namespace Devart.SytaTor.SqlServer
{
	[Module("886ACAD4-CF4C-406F-A8D7-4485F196A0C6", false, Feature = "SchemaComparer")]
	[Guid("886ACAD4-CF4C-406F-A8D7-4485F196A0C6")]
	class SqlSchemaCompareModule : ModuleBase
	{
		private CompareModuleCommandHandlers moduleCommandHandlers;

		public SqlSchemaCompareModule()
		{
		}

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);

			if (ServiceManager.Features.IsAvailable("SchemaComparerUI"))
			{
                // The last argument is always true here, whereas the data module computes it from
                // the commands already registered.
                CompareUI.AddSchemaCompareCommands(SqlDataCompareConsts.GetInstance(), ServiceManager.Shell.IdeType == IdeType.Stand_Alone,
                    commands, true);
			}
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);

			this.moduleCommandHandlers = new SqlCompareModuleCommandHandlers(this.CommandTarget, SqlDataCompareConsts.GetInstance());
		}
	}
}

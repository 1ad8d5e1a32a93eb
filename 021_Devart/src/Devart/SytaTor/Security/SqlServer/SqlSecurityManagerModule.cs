/*
 * Registers the SQL Server security manager module under a fixed GUID, tied to the SecurityManager
 * feature, and gives it its tool window id and a context prefix. The prefix is "Sql" when the
 * shell runs inside Visual Studio, and the base module's prefix otherwise.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor;
using Devart.Shell;

namespace Devart.SytaTor.Security.SqlServer
{
	[Guid("90056651-b864-4314-9351-866549fc0bd3")]
	[Module("90056651-b864-4314-9351-866549fc0bd3", false, Feature = "SecurityManager")]
	internal class SqlSecurityManagerModule : SecurityManagerModule
	{
		protected override Guid ToolWindowId => Constants.SqlSecurityManagerToolWindow;

		protected override string ContextPrefix
		{
			get
			{
				if (ServiceManager.Shell.IdeType != IdeType.VisualStudio)
				{
					return base.ContextPrefix;
				}
				return "Sql";
			}
		}
	}
}

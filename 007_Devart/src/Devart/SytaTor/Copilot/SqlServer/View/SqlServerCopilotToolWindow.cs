/*
 * Docks the Copilot tool window on the right at width 500. It takes its container from
 * ServiceManager under Constants.SqlProviderId.
 */
using Devart.Shell;

namespace Devart.SytaTor.Copilot.SqlServer.View
{
	[ToolWindowLayout(DockingSide = DockingSide.Right, Width = 500)]
	[ToolWindow(Id = "24807753-6BA9-4D2C-817C-B960D91B4B30", ImageId = 4700, Name = "CopilotWindowCaption", Resource = typeof(global::Devart.SytaTor.CopilotSR))]
	public class SqlServerCopilotToolWindow : global::Devart.SytaTor.Copilot.View.CopilotToolWindow
	{
		public SqlServerCopilotToolWindow()
			: base(ServiceManager.Container[global::Devart.SytaTor.Constants.SqlProviderId])
		{
		}
	}
}

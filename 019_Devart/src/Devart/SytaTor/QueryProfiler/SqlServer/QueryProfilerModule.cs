using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.QueryProfiler.SqlServer
{
	/// <summary>
	/// The query profiler's commands: Profile Query, which the SQL document handles for its own
	/// text, and the plan diagram popup's Export to Image..., Print... and Save Execution Plan As...
	/// (ProfilerCommandTargetHandler).
	/// </summary>
	[Module("B668747D-E11F-46B5-9B71-3EF1E3E062FB", false, Feature = "QueryProfilerModule")]
	public class QueryProfilerModule : ModuleBase
	{
		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup("QueryProfiler");
			commands.Add("ProfileQuery", "QueryProfiler", "Query", ProviderSR.ProfileQueryCmdText, ProviderSR.ProfileQueryCmdText);
			commands.AddGroup("Diagram");
			commands.Add("ExportToImage", "Diagram", "Diagram", ProviderSR.ExportToImageCmdText, ProviderSR.ExportToImageCmdText, -1, CommandBehaviour.Contextual);
			commands.Add("Print", "Diagram", "Diagram", ProviderSR.PrintCmdText, ProviderSR.PrintCmdText, -1, CommandBehaviour.Contextual);
			commands.Add("ProfilerSaveExecutionPlan", "Diagram", "Diagram", ProviderSR.SaveExecutionPlanCmdText, ProviderSR.SaveExecutionPlanCmdText, -1, CommandBehaviour.Contextual);
		}
	}
}

using System;
using Devart.Shell;
using Devart.SytaTor.Diagram.Actions;
using Devart.SytaTor.QueryProfiler;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The commands of the plan diagram's popup: export to image, save the plan and print, run
	/// through the diagram's actions.
	/// </summary>
	internal class ProfilerCommandTargetHandler : CommandTarget, IDisposable
	{
		private readonly QueryProfiler.SqlProfilerControl profiler;

		public ProfilerCommandTargetHandler(QueryProfiler.SqlProfilerControl profiler)
		{
			this.profiler = profiler;
			RegisterCommandHandlers("ExportToImage", "Diagram", (ICommand command, ref CommandStatus status, object data) => RunAction(typeof(ExportToImageAction)), null);
			RegisterCommandHandlers("ProfilerSaveExecutionPlan", "Diagram", (ICommand command, ref CommandStatus status, object data) => RunAction(typeof(SaveExecutionPlanAction)), null);
			RegisterCommandHandlers("Print", "Diagram", (ICommand command, ref CommandStatus status, object data) => Devart.SytaTor.Diagram.DiagramCommandHandlers.Print(Diagram), null);
		}

		/// <summary>
		/// The diagram the commands work on.
		/// </summary>
		public Devart.Diagram.Diagram Diagram { get; set; }

		public void Dispose()
		{
			Diagram = null;
		}

		private void RunAction(Type actionType)
		{
			if (Diagram == null)
				return;
			// The popup's actions run even where the diagram's own action list does not offer them.
			Devart.Diagram.Action action = Diagram.ControllerService.InteractionService.ActionService.GetAction(actionType)
				?? (Devart.Diagram.Action)Activator.CreateInstance(actionType, Diagram.ControllerService);
			action.Execute();
		}
	}
}

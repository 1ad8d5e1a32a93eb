/*
 * Registers the command layout of the profiler diagram menus: cost, line width and zoom submenus,
 * followed by standalone commands, each given an order value within its parent. The entries are
 * registered only when the Diagramming feature is available. Setting Diagram creates a
 * ProfilerContextMenuFactory for the new diagram, passing this provider.
 */
using Devart.SytaTor.QueryProfiler;
using Devart.Shell;
using Devart.Shell.Common;
using System.Globalization;

namespace Devart.SytaTor.SqlServer.Profiler
{
	internal class ProfilerPopupProvider : PopupProvider
	{
		private Devart.Diagram.Diagram diagram;
		private readonly IQueryProfilerControl queryProfilerControl;

		public ProfilerPopupProvider(IQueryProfilerControl queryProfilerControl)
		{
			this.queryProfilerControl = queryProfilerControl;
		}

		public Devart.Diagram.Diagram Diagram
		{
			get
			{
				return this.diagram;
			}
			set
			{
				this.diagram = value;
				// The factory is constructed but not stored, and setting Diagram again creates
				// another one.
				new ProfilerContextMenuFactory(this.diagram, this);
			}
		}

		protected override void Initialize(string name, string category)
		{
			base.Initialize(name, category);
			// Without the Diagramming feature only the base initialization runs and no diagram
			// commands are registered.
			if (!ServiceManager.Features.IsAvailable("Diagramming"))
				return;

			base.RegisterCommandInfo("ProfilerCostByMenu", "Diagram", 1, CommandBarControlType.ComboBox);

			// Child entries name their parent submenu and are ordered within it, here 10 to 40.
			base.RegisterCommandInfo("CostCPU", "Diagram", "ProfilerCostByMenu", "Diagram", 10, CommandBarControlType.Button);
			base.RegisterCommandInfo("CostIO", "Diagram", "ProfilerCostByMenu", "Diagram", 20, CommandBarControlType.Button);
			base.RegisterCommandInfo("CostTotal", "Diagram", "ProfilerCostByMenu", "Diagram", 30, CommandBarControlType.Button);
			base.RegisterCommandInfo("CostNone", "Diagram", "ProfilerCostByMenu", "Diagram", 40, CommandBarControlType.Button);

			base.RegisterCommandInfo("ProfilerLineWidthesByMenu", "Diagram", 10, CommandBarControlType.ComboBox);
			base.RegisterCommandInfo("ProfilerLineWidthRows", "Diagram", "ProfilerLineWidthesByMenu", "Diagram", 10, CommandBarControlType.Button);
			base.RegisterCommandInfo("ProfilerLineWidthDataSize", "Diagram", "ProfilerLineWidthesByMenu", "Diagram", 10, CommandBarControlType.Button);

			base.RegisterCommandInfo("ZoomMenu", "Diagram", 20, CommandBarControlType.ComboBox);
			base.RegisterCommandInfo("ZoomIn", "Diagram", "ZoomMenu", "Diagram", 10, CommandBarControlType.Button);
			base.RegisterCommandInfo("ZoomOut", "Diagram", "ZoomMenu", "Diagram", 20, CommandBarControlType.Button);
			base.RegisterCommandInfo("ZoomToFit", "Diagram", "ZoomMenu", "Diagram", 30, CommandBarControlType.Button);
			// Preset zooms come after the fixed zoom entries with orders 100 + i; a preset of 150
			// at index 2 becomes "ZoomTo150" with order 102.
			for (int scale, i = 0; i < Devart.SytaTor.CommonCommands.PredefinedScales.Length; i++)
			{
				scale = Devart.SytaTor.CommonCommands.PredefinedScales[i];
				base.RegisterCommandInfo(string.Format(CultureInfo.CurrentCulture, "ZoomTo{0}", scale), "Diagram", "ZoomMenu", "Diagram", 100 + i, CommandBarControlType.Button);
			}

			// Standalone commands take orders 30 to 45, after the submenus at 1, 10 and 20.
			base.RegisterCommandInfo("MissingIndexDetails", "Diagram", 30, CommandBarControlType.Button);
			base.RegisterCommandInfo("ExportToImage", "Diagram", 35, CommandBarControlType.Button);
			base.RegisterCommandInfo("Print", "Diagram", 40, CommandBarControlType.Button);
			base.RegisterCommandInfo(Devart.SytaTor.CommonCommands.PlanNodeProperties, "Diagram", 41, CommandBarControlType.Button);
			base.RegisterCommandInfo(Devart.SytaTor.CommonCommands.ProfilerSaveExecutionPlan, "Diagram", 45, CommandBarControlType.Button);
		}
	}
}

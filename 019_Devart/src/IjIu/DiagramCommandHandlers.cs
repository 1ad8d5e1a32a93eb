/*
 * Wires the execution-plan diagram's menu commands to handlers. The base class calls
 * RegisterAllCommandHandlers and RegisterActions, and each registration pairs a command name in
 * the "Diagram" group with an execute handler and a query-status handler. The cost-type and
 * line-width commands act as radio groups over the shared DiagramSettings service. Execute
 * handlers write PlanCostType or LineWidthType, and query-status handlers recompute Checked by
 * comparing that setting with the value their command name maps to. The other commands open a
 * missing-index script, print the diagram or show the property browser.
 */
using System;

using Devart.SytaTor;
using Devart.SytaTor.Diagram.Actions;
using Devart.SytaTor.SqlServer;
using Devart.Diagram;
using Devart.Shell;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.SytaTor.SqlServer.Profiler;
using Devart.Shell.Common.Document;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.Diagram;

namespace IjIu
{
	internal class DiagramCommandHandlers : Devart.SytaTor.Diagram.DiagramCommandHandlers
	{
		public DiagramCommandHandlers(Devart.Diagram.Diagram diagram, IToolTipsSetter toolTipsSetter)
			: base(diagram, null, toolTipsSetter)
		{
		}

		/// <summary>
		/// Parent menu entries get a null execute handler and a status handler that only shows and
		/// enables them. Profiler_QueryStatus and LineWidth_QueryStatus dispatch on the command
		/// name, so every name registered with them must be one they recognise, or status queries
		/// throw.
		/// </summary>
		protected override void RegisterAllCommandHandlers()
		{
			RegisterCommandHandlers("ProfilerCostByMenu", "Diagram", null, MenuItem_CommandHandler);
			RegisterCommandHandlers("CostNone", "Diagram", ProfilerLayoutMenu_Execute_CostNone, Profiler_QueryStatus);
			RegisterCommandHandlers("CostCPU", "Diagram", ProfilerLayoutMenu_Execute_CostCPU, Profiler_QueryStatus);
			RegisterCommandHandlers("CostIO", "Diagram", ProfilerLayoutMenu_Execute_CostIO, Profiler_QueryStatus);
			RegisterCommandHandlers("CostTotal", "Diagram", ProfilerLayoutMenu_Execute_CostTotal, Profiler_QueryStatus);

			RegisterCommandHandlers("ProfilerLineWidthesByMenu", "Diagram", null, LineWidthMenu_CommandHandler);
			RegisterCommandHandlers("ProfilerLineWidthRows", "Diagram", ProfilerLayoutMenu_Execute_LineWidthRows, LineWidth_QueryStatus);
			RegisterCommandHandlers("ProfilerLineWidthDataSize", "Diagram", ProfilerLayoutMenu_Execute_LineWidthDataSize, LineWidth_QueryStatus);

			RegisterZoomCommandHandlers();

			RegisterCommandHandlers("MissingIndexDetails", "Diagram", MissingIndexDetailsExecute, MissingIndexDetailsQueryStatus);
			RegisterCommandHandlers("Print", "Diagram", ExecutePrint, QueryPrint);
			RegisterCommandHandlers(CommonCommands.PlanNodeProperties, "Diagram", OpenPropertiesBrowser, Properties_QueryStatus);
		}

		protected override void RegisterActions()
		{
			RegisterAction(typeof(ExportToImageAction), "ExportToImage", "Diagram");
			RegisterAction(typeof(SaveExecutionPlanToFileAction), CommonCommands.ProfilerSaveExecutionPlan, "Diagram");
		}

		/// <summary>
		/// Creates a new document whose moniker comes from the missing-index resource string with a
		/// .sql extension and opens it in the code view. Only after its window is created is its
		/// Sql filled from the plan's root model. The root model must be a PlanRootModel or the
		/// cast throws.
		/// </summary>
		void MissingIndexDetailsExecute(ICommand a, ref CommandStatus b, object args)
		{
			var document = (ISqlDocument)ServiceManager.Documents.CreateDocument(
					DocumentUtils.GenerateMoniker(MsSqlProfilerSR.MissingIndex, ".sql"),
					new DocumentData { View = "Code" });
			ServiceManager.Windows.CreateDocumentWindow(document);
			var rootModel = (PlanRootModel)Diagram.ModelService.RootModel;
			document.Sql = rootModel.GetSqlOfMissingIndexes();
		}

		void MissingIndexDetailsQueryStatus(ICommand command, ref CommandStatus status, object args)
		{
			var rootModel = (PlanRootModel)Diagram.ModelService.RootModel;
			// Enabled and Visible follow the same flag, so the command is hidden, not just greyed
			// out, when the model reports no missing indexes.
			command.Enabled = command.Visible = rootModel.HasMissingIndexes();
		}

		void ExecutePrint(ICommand a, ref CommandStatus b, object args)
		{
			Devart.SytaTor.Diagram.DiagramCommandHandlers.Print(Diagram);
		}

		void QueryPrint(ICommand command, ref CommandStatus status, object args)
		{
			command.Enabled = command.Visible = true;
		}

		void OpenPropertiesBrowser(ICommand a, ref CommandStatus b, object c)
		{
			// If no property browser window is found nothing is shown, but the status is still set
			// to Supported.
			IWindow window = ServiceManager.Windows.FindToolWindow(ShellToolWindows.PropertyBrowser);
			if (window != null)
				window.Show();
			b = CommandStatus.Supported;
		}

		void Properties_QueryStatus(ICommand a, ref CommandStatus b, object c)
		{
			a.Enabled = a.Visible = true;
		}

		void MenuItem_CommandHandler(ICommand a, ref CommandStatus b, object c)
		{
			a.Visible = a.Enabled = true;
		}

		void Profiler_QueryStatus(ICommand a, ref CommandStatus b, object c)
		{
			// Maps the command name to the cost type it selects, comparing ordinally so case must
			// match exactly. CostTotal maps to CostOperator, the same value
			// ProfilerLayoutMenu_Execute_CostTotal stores.
			CostTypeState type;
			if (string.Equals( a.Name, "CostNone", StringComparison.Ordinal ))
			{
				type = CostTypeState.CostNone;
			}
			else if (string.Equals( a.Name, "CostIO", StringComparison.Ordinal ))
			{
				type = CostTypeState.CostIO;
			}
			else if (string.Equals( a.Name, "CostCPU", StringComparison.Ordinal ))
			{
				type = CostTypeState.CostCPU;
			}
			else if (string.Equals( a.Name, "CostTotal", StringComparison.Ordinal ))
			{
				type = CostTypeState.CostOperator;
			}
			else
			{
				// Reached only when this handler is registered for a name other than the four cost
				// commands.
				throw new InvalidOperationException(string.Format("Unexpected name of command '{0}'.", a.Name));
			}

			var settings = ControllerService.GetService<DiagramSettings>();
			// Checked is recomputed on every status query, so once an execute handler changes
			// PlanCostType only the matching item shows as checked.
			a.Checked = settings.PlanCostType == type;
			a.Visible = a.Enabled = true;
		}

		void LineWidthMenu_CommandHandler(ICommand a, ref CommandStatus b, object c)
		{
			a.Visible = a.Enabled = true;
		}

		void LineWidth_QueryStatus(ICommand a, ref CommandStatus b, object c)
		{
			LineWidthTypeState type;
			if (string.Equals("ProfilerLineWidthRows", a.Name, StringComparison.Ordinal))
			{
				type = LineWidthTypeState.LineWidthRows;
			}
			else if (string.Equals("ProfilerLineWidthDataSize", a.Name, StringComparison.Ordinal))
			{
				type = LineWidthTypeState.LineWidthDataSize;
			}
			else
			{
				throw new InvalidOperationException(string.Format("Unexpected name of command '{0}'.", a.Name));
			}
			var settings = ControllerService.GetService<DiagramSettings>();
			// Same scheme as the cost menu: the item whose type equals LineWidthType is checked.
			a.Checked = settings.LineWidthType == type;
			a.Visible = a.Enabled = true;
		}

		/// <summary>
		/// Each execute handler only stores its value in the shared DiagramSettings and leaves the
		/// status argument untouched. Check marks follow through the status handlers.
		/// </summary>
		void ProfilerLayoutMenu_Execute_CostNone(ICommand a, ref CommandStatus b, object c)
		{
			var settings = ControllerService.GetService<DiagramSettings>();
			settings.PlanCostType = CostTypeState.CostNone;
		}

		void ProfilerLayoutMenu_Execute_CostCPU(ICommand a, ref CommandStatus b, object c)
		{
			var settings = ControllerService.GetService<DiagramSettings>();
			settings.PlanCostType = CostTypeState.CostCPU;
		}

		void ProfilerLayoutMenu_Execute_CostIO(ICommand a, ref CommandStatus b, object c)
		{
			var settings = ControllerService.GetService<DiagramSettings>();
			settings.PlanCostType = CostTypeState.CostIO;
		}

		void ProfilerLayoutMenu_Execute_CostTotal(ICommand a, ref CommandStatus b, object c)
		{
			var settings = ControllerService.GetService<DiagramSettings>();
			settings.PlanCostType = CostTypeState.CostOperator;
		}		
		
		void ProfilerLayoutMenu_Execute_LineWidthRows(ICommand a, ref CommandStatus b, object c)
		{
			var settings = ControllerService.GetService<DiagramSettings>();
			settings.LineWidthType = LineWidthTypeState.LineWidthRows;
		}

		void ProfilerLayoutMenu_Execute_LineWidthDataSize(ICommand a, ref CommandStatus b, object c)
		{
			var settings = ControllerService.GetService<DiagramSettings>();
			settings.LineWidthType = LineWidthTypeState.LineWidthDataSize;
		}
	}
}

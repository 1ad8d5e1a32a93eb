using Devart.SytaTor.SqlServer.Profiler.Models;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The members the results control (SqlProfilerControl) and the compare view
	/// (ProfilerDiagramCompareView) use on a plan diagram.
	/// </summary>
	internal partial class PlanProfilerResultControl
	{
		private bool _readOnly;

		/// <summary>
		/// The statement the diagram lays out, or null before ShowInfo.
		/// </summary>
		public StatementViewModel LayoutHolder
		{
			get { return SelectedPlan; }
		}

		/// <summary>
		/// The height the diagram needs to show its plan whole.
		/// </summary>
		public int RequiredSize
		{
			get { return SizeMultiplier; }
		}

		/// <summary>
		/// Whether the diagram or one of its parts has the keyboard focus.
		/// </summary>
		public bool IsFocused
		{
			get { return ContainsFocus; }
		}

		/// <summary>
		/// Whether the diagram only shows its plan (the compare view's diagrams).
		/// </summary>
		public bool IsReadOnly
		{
			get { return _readOnly; }
		}

		public void MakeReadOnly(bool readOnly)
		{
			_readOnly = readOnly;
		}

		/// <summary>
		/// Whether a plan is drawn.
		/// </summary>
		public bool HasDiagram()
		{
			return _formState != null && _diagram.ModelService.RootModel.Children.Count > 0;
		}

		/// <summary>
		/// The plan diagram view itself (its progress and graph data).
		/// </summary>
		public PlanProfilerResultControl GetDiagram()
		{
			return this;
		}

		/// <summary>
		/// The plan shown, or null.
		/// </summary>
		public ShowPlanXMLViewModel GetGraphData()
		{
			return _formState;
		}

		/// <summary>
		/// The statement's share of its batch's cost, in percent, above the diagram.
		/// </summary>
		public void SetCost(double batchCostPercent)
		{
			if (_formState != null)
				UpdateQueryCost(batchCostPercent);
		}

		/// <summary>
		/// How far the running statement has got (0 to 1), or null when not known.
		/// </summary>
		public double? GetProgressOfPlanExecution()
		{
			return SelectedPlan == null ? null : SelectedPlan.ExecutionProgress;
		}

		/// <summary>
		/// Shows a live snapshot of the operators' counters on the drawn plan.
		/// </summary>
		public void Add(OperatorsProfilerElement element)
		{
			if (element != null && element.Operators != null)
				UpdatePlanStatistic(new SnapshotEventArgs(element.Operators));
		}

		/// <summary>
		/// The diagram the view draws (for tests and the image export).
		/// </summary>
		internal Devart.Diagram.Diagram Diagram
		{
			get { return _diagram; }
		}
	}
}

using System.Collections.Generic;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// The graphical plan of a statement: the plan it comes from and the view model of the
	/// statement shown (its root node).
	/// </summary>
	internal class ShowPlanXMLViewModel : AbstractCellTreeListData
	{
		public ShowPlanXMLViewModel(ShowPlanXML plan, AbstractCellTreeListData selectedPlan)
		{
			Plan = plan;
			SelectedPlan = selectedPlan;
		}

		/// <summary>
		/// The plan the statement comes from.
		/// </summary>
		public ShowPlanXML Plan { get; private set; }

		/// <summary>
		/// The view model of the statement shown.
		/// </summary>
		public AbstractCellTreeListData SelectedPlan { get; private set; }

		/// <summary>
		/// The statement's view model as the diagram and the history read it (its cost), or null.
		/// </summary>
		public StatementViewModel GetStatisticReport()
		{
			return SelectedPlan as StatementViewModel;
		}

		/// <summary>
		/// The statement a diagram of this plan lays out (its LayoutHolder).
		/// </summary>
		public StatementViewModel Root
		{
			get { return GetStatisticReport(); }
		}

		public override int ImageIndex
		{
			get { return SelectedPlan == null ? 0 : SelectedPlan.ImageIndex; }
		}

		/// <summary>
		/// Gets a value indicating whether the statement or one of its operations has warnings.
		/// </summary>
		public override bool HasWarnings
		{
			get { return SelectedPlan != null && (SelectedPlan.HasWarnings || InternalHasError()); }
		}

		public override object StatementValue
		{
			get { return SelectedPlan == null ? null : SelectedPlan.StatementValue; }
		}

		protected override List<AbstractCellTreeListData> GetChildNodesInternal()
		{
			if (SelectedPlan == null)
			{
				return null;
			}

			return new List<AbstractCellTreeListData> { SelectedPlan };
		}
	}
}

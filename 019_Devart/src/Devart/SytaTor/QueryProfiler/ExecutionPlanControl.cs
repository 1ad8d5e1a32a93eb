using System.Windows.Forms;
using Devart.Shell.Controls;
using DevExpress.XtraTreeList;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A view of the results control that shows a plan item as a tree of its operations: the
	/// item's data is the tree's virtual data source; the provider's view adds the columns
	/// (InitializeTreeList).
	/// </summary>
	public abstract class ExecutionPlanControl : ScalableControl, IProfilerElementView
	{
		protected readonly TreeList treeList;

		protected ExecutionPlanControl(SqlProfilerControl profilerControl)
		{
			ProfilerControl = profilerControl;
			treeList = new TreeList { Name = "treeList", Dock = DockStyle.Fill };
			((System.ComponentModel.ISupportInitialize)treeList).BeginInit();
			InitializeTreeList();
			((System.ComponentModel.ISupportInitialize)treeList).EndInit();
			Controls.Add(treeList);
		}

		/// <summary>
		/// The results control the view belongs to.
		/// </summary>
		protected SqlProfilerControl ProfilerControl { get; private set; }

		/// <summary>
		/// The result whose item is shown.
		/// </summary>
		public ProfilerHistoryElement ProfilerResult { get; protected set; }

		/// <summary>
		/// The header the item is shown under.
		/// </summary>
		public string HeaderText { get; protected set; }

		/// <summary>
		/// Shows the item's data (a virtual tree node) as the tree.
		/// </summary>
		public virtual void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
		{
			ProfilerResult = profilerResult;
			HeaderText = headerText;
			treeList.DataSource = element.Data;
		}

		/// <summary>
		/// Sets the tree's columns and options up.
		/// </summary>
		protected virtual void InitializeTreeList()
		{
			treeList.OptionsBehavior.Editable = false;
		}
	}
}

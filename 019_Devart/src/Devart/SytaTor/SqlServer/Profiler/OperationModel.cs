using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Devart.Diagram;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// An operator of the plan diagram: a box for the plan node (its view model is BaseModel) with a
	/// label under it that gives the operator's name and its cost share.
	/// </summary>
	internal class OperationModel : LinkableModelBase
	{
		private readonly OperationTextCommentModel nameComment;
		private readonly OperationTextCommentModel costComment;

		public OperationModel(AbstractCellTreeListData baseModel, bool isRoot, bool hasLiveStatistics, bool liveCanceled)
		{
			if (baseModel == null)
				throw new ArgumentNullException("baseModel");
			BaseModel = baseModel;
			IsRoot = isRoot;
			HasLiveStatistics = hasLiveStatistics;
			LiveCanceled = liveCanceled;
			nameComment = new OperationTextCommentModel(this, PlanCommentKind.Operation) { Text = Name };
			costComment = new OperationTextCommentModel(this, PlanCommentKind.Cost) { Text = CostText };
		}

		/// <summary>
		/// The plan node's view model.
		/// </summary>
		public AbstractCellTreeListData BaseModel { get; private set; }

		public bool IsRoot { get; private set; }

		public bool HasLiveStatistics { get; private set; }

		public bool LiveCanceled { get; private set; }

		public bool HasWarnings
		{
			get { return BaseModel.HasWarnings; }
		}

		/// <summary>
		/// The operator's icon.
		/// </summary>
		public Image Image { get; set; }

		/// <summary>
		/// The operator's name as the plan tree shows it (e.g. "Index Scan").
		/// </summary>
		public string Name
		{
			get { return Convert.ToString(BaseModel.StatementValue, CultureInfo.CurrentCulture); }
		}

		/// <summary>
		/// The operator's share of the statement's cost, e.g. "Cost: 33 %"; the statement node has none.
		/// </summary>
		public string CostText
		{
			get
			{
				if (IsRoot)
					return string.Empty;
				return string.Format(CultureInfo.CurrentCulture, "Cost: {0:0} %", BaseModel.EstOperatorPercentCostValue * 100);
			}
		}

		/// <summary>
		/// The share of the estimated rows produced so far, while a live plan runs.
		/// </summary>
		public double? ExecutionProgress { get; set; }

		/// <summary>
		/// The actual rows a live snapshot reported, or null.
		/// </summary>
		public long? ActualRows { get; set; }

		/// <summary>
		/// The labels under the box.
		/// </summary>
		public IEnumerable<CommentModel> GetComments()
		{
			yield return nameComment;
			yield return costComment;
		}

		public bool TryGetComment(PlanCommentKind kind, out CommentModel comment)
		{
			comment = kind == PlanCommentKind.Operation ? nameComment : kind == PlanCommentKind.Cost ? costComment : null;
			return comment != null;
		}
	}
}

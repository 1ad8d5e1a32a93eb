using System.Drawing;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Draws a plan operator as a box with its icon; the box is tinted by the operator's cost share
	/// (no tint under 1 %). Pointing at it asks the diagram's tooltip service for its hint.
	/// </summary>
	internal class RelOperationModelController : Controller
	{
		public RelOperationModelController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}

		public OperationModel OperationModel
		{
			get { return (OperationModel)Model; }
		}

		/// <summary>
		/// Shows a live snapshot's counters: the rows produced so far against the estimate.
		/// </summary>
		public void UpdateStatistics(PopularCounter counter)
		{
			OperationModel.ActualRows = counter.RowCount;
			ulong estimated = OperationModel.BaseModel.EstRows;
			OperationModel.ExecutionProgress = estimated == 0 ? (double?)null : (double)counter.RowCount / estimated;
			CommentModel comment;
			if (OperationModel.TryGetComment(PlanCommentKind.Cost, out comment))
			{
				comment.Text = OperationModel.ExecutionProgress.HasValue
					? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} / {1} ({2:P0})", counter.RowCount, estimated, OperationModel.ExecutionProgress.Value)
					: counter.RowCount.ToString(System.Globalization.CultureInfo.CurrentCulture);
			}
			Refresh();
		}

		public override void OnMouseEnter()
		{
			ProfilerResultControl_ControllerDiagramService service = ControllerService.GetService<ProfilerResultControl_ControllerDiagramService>();
			if (service != null)
				service.OnShowingTooltip(Model);
		}

		protected override IShape CreateShape()
		{
			return new RectangleShape(Model);
		}

		protected override void FillShape(IShape shapeToFill)
		{
			RectangleShape shape = (RectangleShape)shapeToFill;
			IProfilerPropertiesResolver resolver = ControllerService.ViewService.GetService<IProfilerPropertiesResolver>();
			Color back = resolver == null ? Color.White : resolver.GetBackgroundColor();
			Color cost = OperationModel.IsRoot ? Color.Empty : ProfilerUtils.GetCostColorByRatio(OperationModel.BaseModel.EstOperatorPercentCostValue);
			shape.Color = cost.IsEmpty ? back : Color.FromArgb(255, Blend(back, cost));
			shape.BorderColor = OperationModel.HasWarnings ? Color.Goldenrod : Color.Gray;
			shape.ForeColor = resolver == null ? Color.Black : resolver.GetForeColor();
			shape.Image = OperationModel.Image;
		}

		private static Color Blend(Color back, Color over)
		{
			double a = over.A / 255.0;
			return Color.FromArgb((int)(over.R * a + back.R * (1 - a)), (int)(over.G * a + back.G * (1 - a)), (int)(over.B * a + back.B * (1 - a)));
		}
	}
}

/*
 * Runs an operation node in a plan diagram. It builds a panel with a centred 32×32 image and
 * optional 16×16 icons, and fills the node's comments with cost percentage, row counts, elapsed
 * time and progress. It follows cost-type changes from the shared state service, subscribing in
 * the constructor and unsubscribing in ModelDeleting. Live statistics passed to
 * UpdateLiveStatistics refresh the progress comments. They also start or stop the animation of the
 * node's single incoming link through that link's OperationLinkController.
 */
using Devart.Diagram;
using Devart.SytaTor.Diagram.Shapes;
using Devart.SytaTor.SqlServer.Profiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.Shell;
using System;
using System.Drawing;
using System.Globalization;

namespace s84U
{
	internal class OperationController : TransParentController
	{
		private DashedBorderPanelShape panelShape;

		private ImageProviderShape imageShape;

		/// <summary>
		/// Chooses which estimated percentage the cost comment shows. The constructor overwrites it
		/// with the state service's current value.
		/// </summary>
		private CostTypeState costType = CostTypeState.CostOperator;

		public OperationController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
			I8M7 stateService = ((ServiceProviderBase)controllerService).GetService<I8M7>();
			costType = stateService.h8Mf();
			stateService.F8Mx((EventHandler<EventArgs<CostTypeState>>)OnCostTypeChanged);
		}

		private u8HQ GetStyleService()
		{
			return ((ServiceProviderBase)ControllerService.ViewService).GetService<u8HQ>();
		}

		private OperationModel GetOperationModel()
		{
			return (OperationModel)Model;
		}

		public IShape GetPanelShape()
		{
			return panelShape;
		}

		/// <summary>
		/// Link animation is only driven when there is exactly one incoming link. It starts once
		/// g80Q() and v80V() are both positive.
		/// </summary>
		public void UpdateLiveStatistics(z8Qv statistics)
		{
			if (statistics.g80Q() > 0 && statistics.v80V() > 0 && GetOperationModel().InLinks != null && GetOperationModel().InLinks.Length == 1)
			{
				OperationLinkController linkController = (OperationLinkController)ControllerService.GetControllerForModel(GetOperationModel().InLinks[0]);
				linkController.StartAnimation();
			}
			// The root node compares against a count from the statistics, and other nodes compare
			// against their estimated rows. For example, with 250 actual rows and an estimate of
			// 1000, the progress is 0.25.
			ulong? expectedRows = (GetOperationModel().IsRoot ? statistics.D80u() : new ulong?(GetOperationModel().BaseModel.EstRows));
			// If expectedRows is null, progress is null and is shown as NaN; with a
			// zero estimate the double division gives infinity or NaN.
			double? progress = (double?)statistics.v80V() / (double?)expectedRows;
			double progressValue = progress ?? double.NaN;
			// The elapsed time is the difference of the two millisecond values. It is zero unless
			// both are present.
			TimeSpan elapsed = ((!(statistics.g80o().HasValue && statistics.f8Q6().HasValue)) ? TimeSpan.Zero : TimeSpan.FromMilliseconds((double)(statistics.g80o().Value - statistics.f8Q6().Value)));
			// Finished means progress reached 100%, or the elapsed time did not change since the
			// last update, or u80n() is positive. The check reads ActiveTime before it is
			// overwritten further down, so moving that assignment up would make every nonzero
			// update look finished.
			bool finished = progressValue >= 1.0 || (elapsed != TimeSpan.Zero && GetOperationModel().ActiveTime == elapsed) || statistics.u80n() > 0;
			CommentModel comment = GetOperationModel().GetComment((c8RF)7);
			comment.Text = progressValue.ToString("P");
			UpdateProgressCommentColor(comment, progressValue);
			GetOperationModel().ExecutionProgress = progress;
			if (elapsed != TimeSpan.Zero)
			{
				UpdateElapsedTimeComment(elapsed);
				GetOperationModel().ActiveTime = elapsed;
			}
			if (!GetOperationModel().IsRoot)
			{
				comment = GetOperationModel().GetComment((c8RF)5);
				// Shown with invariant thousands separators, so 1234567 becomes "1,234,567".
				comment.Text = string.Format((IFormatProvider)CultureInfo.InvariantCulture, "{0:N0}", (object)GetOperationModel().BaseModel.EstRows);
				if (statistics.v80V().HasValue)
				{
					comment = GetOperationModel().GetComment((c8RF)6);
					B8n4 commentController = (B8n4)ControllerService.GetControllerForModel(comment);
					commentController.F8nn(statistics.v80V().Value);
				}
			}
			// Stopping is done after the comments are refreshed. A later update that reports
			// progress again can start the link once more.
			if (finished && GetOperationModel().InLinks != null && GetOperationModel().InLinks.Length == 1)
			{
				OperationLinkController linkController = (OperationLinkController)ControllerService.GetControllerForModel(GetOperationModel().InLinks[0]);
				linkController.StopAnimation();
			}
		}

		/// <summary>
		/// Before the normal handling, mouse-enter passes the model, wrapped in u8MJ, to the D8ME
		/// service.
		/// </summary>
		public override bool Execute(Command command)
		{
			if (command is MouseEnterCommand)
			{
				((ServiceProviderBase)ControllerService).GetService<D8ME>().H8MW(new u8MJ(Model));
			}
			return base.Execute(command);
		}

		/// <summary>
		/// Only focus gets a visual, a square-cornered outline 6 units outside the shape. Every
		/// other response gets null.
		/// </summary>
		public override IShape CreateResponse(Response response)
		{
			if (response != Response.Focus)
			{
				return null;
			}
			return new RoundRectFocusResponse(ControllerService.ViewService, this)
			{
				Offset = new Dimension(-6.0),
				RoundRadius = new Dimension(0.0)
			};
		}

		public override bool CanFocus()
		{
			return true;
		}

		public override bool CanSelect(SelectFlags flags)
		{
			return true;
		}

		protected override void ModelDeleting(object sender, EventArgs e)
		{
			((ServiceProviderBase)ControllerService).GetService<I8M7>().J8Me((EventHandler<EventArgs<CostTypeState>>)OnCostTypeChanged);
			base.ModelDeleting(sender, e);
		}

		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			CommandHandlers.Add(new w8no(this, ControllerService));
		}

		/// <summary>
		/// Children are added and sized between BeginUpdate and EndUpdate. The image is centred, so
		/// a 64×48 panel puts it at (16, 8). The warning icon sits at the left edge, 18 below the
		/// image top. The parallel icon sits 24.5 right of and 19 below the image's corner.
		/// </summary>
		protected override IShape CreateShape()
		{
			panelShape = new DashedBorderPanelShape(ControllerService.ViewService, this)
			{
				Size = Model.Size,
				VisibilityMode = VisibilityMode.ParentResidual,
				SelectionMode = ShapeSelectionMode.Inherited
			};
			imageShape = new ImageProviderShape(ControllerService.ViewService, this);
			((Shape)imageShape).BeginUpdate();
			((TreeItem<IShape, Shape>)panelShape).AddChild(imageShape);
			imageShape.Image = GetOperationModel().Image;
			((Shape)imageShape).Size = new SizeD(new Dimension(32.0), new Dimension(32.0));
			((Shape)imageShape).Location = new PointD(Model.Size.Width.Value / 2.0 - ((Shape)imageShape).Size.Width.Value / 2.0, Model.Size.Height.Value / 2.0 - ((Shape)imageShape).Size.Height.Value / 2.0);
			((Shape)imageShape).EndUpdate();
			UpdateComments();
			if (GetOperationModel().HasWarnings)
			{
				PointD location = new PointD(new Dimension(0.0), ((Shape)imageShape).Location.Y + new Dimension(18.0));
				AddIcon(21, ref location);
			}
			RelOperationViewModel relOperationViewModel = GetOperationModel().BaseModel as RelOperationViewModel;
			if (relOperationViewModel != null)
			{
				if (relOperationViewModel.Operation.Parallel)
				{
					PointD location = new PointD(((Shape)imageShape).Location.X + new Dimension(24.5), ((Shape)imageShape).Location.Y + new Dimension(19.0));
					AddIcon(4577, ref location);
				}
			}
			return panelShape;
		}

		/// <summary>
		/// Every comment gets a transparent background and the style service's text colour. The
		/// panel gets the style service's background colour.
		/// </summary>
		protected override void FillShape(IShape shape)
		{
			base.FillShape(shape);
			u8HQ service = GetStyleService();
			((PanelShape)panelShape).Color = service.S8Hr();
			foreach (CommentModel comment in GetOperationModel().GetComments())
			{
				comment.Color = Color.Transparent;
				comment.ForeColor = service.B8Hh();
			}
		}

		/// <summary>
		/// Progress above 100% uses the default background with the skin's checked-icon colour as
		/// text. Otherwise a non-empty colour from t8H5 replaces only the background and leaves the
		/// text colour as it was.
		/// </summary>
		private void UpdateProgressCommentColor(CommentModel comment, double? progress)
		{
			if (progress.Value > 1.0)
			{
				comment.Color = GetStyleService().S8Hr();
				comment.ForeColor = Devart.Shell.ServiceManager.VisualStyle.GetColor(SkinColors.IconColorChecked);
				return;
			}
			Color color = ProfilerUtils.t8H5(progress.Value);
			if (color == Color.Empty)
			{
				comment.Color = GetStyleService().S8Hr();
				comment.ForeColor = GetStyleService().B8Hh();
			}
			else
			{
				comment.Color = color;
			}
		}

		private void AddIcon(int imageIndex, ref PointD location)
		{
			TransparentImageShape transparentImageShape = new TransparentImageShape(ControllerService.ViewService, this);
			((Shape)transparentImageShape).BeginUpdate();
			((TreeItem<IShape, Shape>)panelShape).AddChild(transparentImageShape);
			transparentImageShape.Image = Devart.Shell.ServiceManager.Images.GetImage(imageIndex, 48, 48, SkinColors.IconUnchecked);
			((Shape)transparentImageShape).Size = new SizeD(new Dimension(16.0), new Dimension(16.0));
			((Shape)transparentImageShape).Location = location;
			((Shape)transparentImageShape).EndUpdate();
		}

		/// <summary>
		/// Under one hour this shows seconds with three decimals, for example "12.346 s". Otherwise
		/// it shows "01:02:03". Days are not part of either format, so exactly one day has Hours
		/// and Minutes of 0 and shows as "86400.000 s".
		/// </summary>
		private void UpdateElapsedTimeComment(TimeSpan? activeTime)
		{
			if (!activeTime.HasValue)
			{
				return;
			}
			TimeSpan value = activeTime.Value;
			CommentModel comment = GetOperationModel().GetComment((c8RF)4);
			if (value.Hours == 0 && value.Minutes == 0)
			{
				comment.Text = string.Format((IFormatProvider)CultureInfo.InvariantCulture, "{0:F3} s", (object)value.TotalSeconds);
			}
			else
			{
				comment.Text = value.ToString("hh':'mm':'ss", (IFormatProvider)CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Recomputes the comments from the model and the current cost type. It is called when the
		/// shape is created and again on each cost-type change.
		/// </summary>
		private void UpdateComments()
		{
			if (ProfilerUtils.k8Hc(GetOperationModel().BaseModel, out ulong rows))
			{
				CommentModel comment = GetOperationModel().GetComment((c8RF)1);
				comment.Color = ProfilerUtils.p8Ht(rows);
			}
			if (GetOperationModel().LiveCanceled)
			{
				CommentModel comment2 = GetOperationModel().GetComment((c8RF)7);
				double progress = GetOperationModel().ExecutionProgress ?? double.NaN;
				// The custom "%" format multiplies by 100, so 0.4567 becomes "45.7 %".
				comment2.Text = progress.ToString("#0.0 %");
				UpdateProgressCommentColor(comment2, progress);
			}
			CommentModel comment3 = GetOperationModel().GetComment((c8RF)0);
			d8hM baseModel = GetOperationModel().BaseModel;
			double cost;
			switch (costType)
			{
			case CostTypeState.CostOperator:
				cost = baseModel.EstOperatorPercentCostValue;
				break;
			case CostTypeState.CostCPU:
				cost = baseModel.EstCPUPercentCostValue;
				break;
			case CostTypeState.CostIO:
				cost = baseModel.EstIOPercentCostValue;
				break;
			default:
				cost = baseModel.EstOperatorPercentCostValue;
				break;
			}
			comment3.Text = cost.ToString("#0.0 %");
			// Operator cost always uses the default colours. CPU and IO cost take the background
			// from F8Hj when it returns a colour.
			if (costType == CostTypeState.CostOperator)
			{
				comment3.Color = GetStyleService().S8Hr();
				comment3.ForeColor = GetStyleService().B8Hh();
			}
			else
			{
				Color color = ProfilerUtils.F8Hj(cost);
				if (color == Color.Empty)
				{
					comment3.Color = GetStyleService().S8Hr();
					comment3.ForeColor = GetStyleService().B8Hh();
				}
				else
				{
					comment3.Color = color;
					comment3.ForeColor = GetStyleService().B8Hh();
				}
			}
			if (GetOperationModel().HasLiveStatistics)
			{
				UpdateElapsedTimeComment(GetOperationModel().ActiveTime);
				if (!GetOperationModel().IsRoot && GetOperationModel().ActiveTime.HasValue)
				{
					CommentModel comment4 = GetOperationModel().GetComment((c8RF)5);
					comment4.Text = string.Format((IFormatProvider)CultureInfo.InvariantCulture, "{0:N0}", (object)GetOperationModel().BaseModel.EstRows);
				}
			}
			((Model)comment3).Location = new PointD((Model.Size.Width - ((Model)comment3).Size.Width) / 2.0, ((Model)comment3).Location.Y);
		}

		/// <summary>
		/// The new value must be stored before UpdateComments, because the switch reads the field.
		/// </summary>
		private void OnCostTypeChanged(object sender, EventArgs<CostTypeState> e)
		{
			costType = e.Value;
			UpdateComments();
		}
	}
}

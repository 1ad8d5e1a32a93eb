/*
 * Controls the link that runs into an operation node. It creates an animated
 * LiveStatisticsLinkShape for real-time links and a plain LinkShape for the others. The pen width
 * follows the incoming operation's row count or data size on a base-20 log scale. The line is
 * dotted when the operation shows no completed activity. OperationController calls StartAnimation
 * and StopAnimation, which only act on real-time links. Line-width and cost-type events from the
 * state service refresh the pen and the rows-comment offset, and ModelDeleting unsubscribes from
 * both.
 */
using Devart.Diagram;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer.Profiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.Shell;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace s84U
{
	internal class OperationLinkController : LinkController
	{
		private LinkShape linkShape;

		/// <summary>
		/// UpdatePen reassigns this from the link model's LineWidthState before using it.
		/// </summary>
		private LineWidthTypeState lineWidthState;

		public OperationLinkController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
			I8M7 stateService = ((ServiceProviderBase)controllerService).GetService<I8M7>();
			lineWidthState = stateService.D8M1();
			stateService.Y8MP((EventHandler<EventArgs<LineWidthTypeState>>)OnLineWidthTypeChanged);
			stateService.F8Mx((EventHandler<EventArgs<CostTypeState>>)OnCostTypeChanged);
		}

		private OperationLinkModel GetLinkModel()
		{
			return (OperationLinkModel)Model;
		}

		private OperationModel GetInOperation()
		{
			if (GetLinkModel() != null)
			{
				return GetLinkModel().InModel as OperationModel;
			}
			return null;
		}

		/// <summary>
		/// The cast holds because CreateShape builds a LiveStatisticsLinkShape exactly when
		/// RealTime is set.
		/// </summary>
		public void StartAnimation()
		{
			if (GetLinkModel().RealTime)
			{
				LiveStatisticsLinkShape liveShape = (LiveStatisticsLinkShape)linkShape;
				liveShape.StartAnimation();
			}
		}

		public void StopAnimation()
		{
			if (GetLinkModel().RealTime)
			{
				LiveStatisticsLinkShape liveShape = (LiveStatisticsLinkShape)linkShape;
				if (liveShape.GetAnimationState() != (I8ns)2)
				{
					liveShape.StopAnimation();
				}
			}
		}

		/// <summary>
		/// A horizontal link, where both ends share a Y, moves the rows comment by -10, and any
		/// other link moves it by 10. Nothing happens when both endpoints are still empty.
		/// </summary>
		public void UpdateRowsCommentOffset()
		{
			if (GetInOperation() == null)
			{
				return;
			}
			if (GetInOperation().TryGetComment((c8RF)6, out CommentModel comment))
			{
				if (linkShape.InPoint.IsEmpty)
				{
					if (linkShape.OutPoint.IsEmpty)
					{
						return;
					}
				}
				B8n4 commentController = (B8n4)ControllerService.GetControllerForModel(comment);
				if (linkShape.InPoint.Y == linkShape.OutPoint.Y)
				{
					commentController.V8nC(-10);
				}
				else
				{
					commentController.V8nC(10);
				}
			}
		}

		public override bool Execute(Command command)
		{
			if (command is MouseEnterCommand)
			{
				((ServiceProviderBase)ControllerService).GetService<D8ME>().H8MW(new u8MJ(Model));
			}
			return base.Execute(command);
		}

		/// <summary>
		/// The live shape owns a timer, so it is disposed here as well as unsubscribing the
		/// handlers added in the constructor.
		/// </summary>
		protected override void ModelDeleting(object sender, EventArgs e)
		{
			if (GetLinkModel().RealTime)
			{
				ObjectExtensions.TryDispose((object)linkShape);
			}
			I8M7 stateService = ((ServiceProviderBase)ControllerService).GetService<I8M7>();
			stateService.o8Mv((EventHandler<EventArgs<LineWidthTypeState>>)OnLineWidthTypeChanged);
			stateService.J8Me((EventHandler<EventArgs<CostTypeState>>)OnCostTypeChanged);
			base.ModelDeleting(sender, e);
		}

		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			// With these removed, links do not react to the standard select and delete commands.
			CommandHandlers.RemoveAll<SelectCommand>();
			CommandHandlers.RemoveAll<DeleteCommand>();
			CommandHandlers.Add(new E8nH(this, ControllerService));
		}

		protected override IShape CreateShape()
		{
			linkShape = (GetLinkModel().RealTime ? ((LinkShape)new LiveStatisticsLinkShape(ControllerService.Diagram.ViewService, this)) : new LinkShape(ControllerService.Diagram.ViewService, this));
			UpdatePen(linkShape);
			if (GetLinkModel().InModel != null && GetLinkModel().OutModel != null)
			{
				((Shape)linkShape).HintText = null;
			}
			return linkShape;
		}

		protected override void FillShape(IShape shape)
		{
			base.FillShape(shape);
			UpdatePen(linkShape);
		}

		/// <summary>
		/// The width is the rounded base-20 log of rows or data size, with a minimum of 2. 8000
		/// gives 3, 1,000,000 gives 5, and 100 gives 2. A value of 0 gives negative infinity and so
		/// also 2.
		/// </summary>
		private void UpdatePen(LinkShape shape)
		{
			int penWidth = 2;
			bool hasActiveTime;
			bool liveCanceled;
			double? executionProgress = null;
			if (GetInOperation() != null)
			{
				TimeSpan? activeTime = GetInOperation().ActiveTime;
				TimeSpan zero = TimeSpan.Zero;
				// A missing ActiveTime counts as active, and only an explicit zero does not.
				hasActiveTime = ((!activeTime.HasValue) ? true : (activeTime.GetValueOrDefault() != zero));
				liveCanceled = GetInOperation().LiveCanceled;
				executionProgress = GetInOperation().ExecutionProgress;
			}
			else
			{
				hasActiveTime = (liveCanceled = false);
			}
			if (GetInOperation() != null)
			{
				RelOperationViewModel relOperationViewModel = GetInOperation().BaseModel as RelOperationViewModel;
				ulong rows;
				double dataSize;
				if (relOperationViewModel == null || !relOperationViewModel.HasActualRows)
				{
					rows = GetInOperation().BaseModel.EstRows;
					dataSize = GetInOperation().BaseModel.EstDataSize;
				}
				else
				{
					rows = relOperationViewModel.ActualRows;
					dataSize = relOperationViewModel.ActualDatafowSize;
				}
				if (dataSize != 0.0 || rows != 0)
				{
					lineWidthState = GetLinkModel().LineWidthState;
					double value = ((lineWidthState == LineWidthTypeState.Rows) ? ((double)rows) : dataSize);
					penWidth = Convert.ToInt32(Math.Max(Math.Round(Math.Log(value, 20.0)), 2.0));
				}
			}
			u8HQ service = ((ServiceProviderBase)ControllerService.Diagram.ViewService).GetService<u8HQ>();
			if (shape.Pen.Color != service.a8H3() || shape.Pen.Width != (float)penWidth)
			{
				if (GetLinkModel().RealTime)
				{
					// Cloned, so the dash pattern the live shape sets later changes this shape's
					// pen and not the object the service returned.
					shape.Pen = (Pen)service.l8H0(penWidth).Clone();
				}
				else if (hasActiveTime && !(liveCanceled && (!executionProgress.HasValue || executionProgress.Value < 1.0)))
				{
					shape.Pen = service.l8H0(penWidth);
				}
				else
				{
					shape.Pen = (Pen)service.l8H0(penWidth).Clone();
					shape.Pen.DashStyle = DashStyle.Dot;
					shape.Pen.DashCap = DashCap.Round;
				}
				shape.Pen.Color = service.a8H3();
			}
			Color foreColor;
			// If S8Hg supplies a colour, the pen is cloned before recolouring so that the pen
			// already assigned is left unchanged.
			if (GetInOperation() != null && ProfilerUtils.S8Hg(GetInOperation().BaseModel, out foreColor))
			{
				Pen pen = shape.Pen;
				pen = (Pen)pen.Clone();
				pen.Color = foreColor;
				shape.Pen = pen;
			}
			shape.Pen.StartCap = LineCap.ArrowAnchor;
		}

		/// <summary>
		/// The pen is refreshed only once CreateShape has created the shape.
		/// </summary>
		private void OnLineWidthTypeChanged(object sender, Devart.Shell.EventArgs<LineWidthTypeState> e)
		{
			lineWidthState = e.Value;
			if (linkShape != null)
			{
				UpdatePen(linkShape);
			}
			UpdateRowsCommentOffset();
		}

		private void OnCostTypeChanged(object sender, Devart.Shell.EventArgs<CostTypeState> e)
		{
			UpdateRowsCommentOffset();
		}
	}
}

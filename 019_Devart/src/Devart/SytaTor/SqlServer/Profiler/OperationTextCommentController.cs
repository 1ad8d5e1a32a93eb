/*
 * Controls the text comment attached to a plan operation in the diagram. The constructor picks a
 * width limit and sets the comment's colour, font and offset from the owning operation's size.
 * RegisterCommandHandlers drops the standard select, delete, move and focus handlers and adds an
 * OperationCommentCommandHandler instead. FillShape narrows a text box wider than the limit,
 * either with an ellipsis and a hint holding the full text, or by fixing the width of a statistics
 * comment once.
 */
using System.Drawing;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	internal class OperationTextCommentController : CommentController
	{
		/// <summary>
		/// Casts of Model and of its holder, cached by the properties below on first access.
		/// </summary>
		private OperationTextCommentModel textCommentModel;
		private OperationModel operationModel;
		Devart.Diagram.Diagram diagram;
		private readonly int maxTextWidth;

		public OperationTextCommentController(ControllerService controllerService, IModel model) : base(controllerService, model)
		{
			// Stored first because InitializeAppearance reads the view service through the
			// diagram.
			this.diagram = controllerService.Diagram;

			// The limit is 144 for operations with live statistics and 120 otherwise.
			if (this.OperationModel.HasLiveStatistics)
				this.maxTextWidth = 144;
			else
				this.maxTextWidth = 120;

			this.InitializeAppearance();
		}

		private OperationTextCommentModel TextCommentModel
		{
			get
			{
				// Comparing as object makes this a reference null test that skips any overloaded
				// == on the model type.
				if ((object)this.textCommentModel == null)
					this.textCommentModel = (OperationTextCommentModel)((object)this.Model);
				return this.textCommentModel;
			}
		}

		public OperationModel OperationModel
		{
			get
			{
				if ((object)this.operationModel == null)
					this.operationModel = this.TextCommentModel.HolderModel as OperationModel;
				return this.operationModel;
			}
		}

		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			// With these removed, the comment cannot be selected, deleted, moved or focused on its
			// own.
			this.CommandHandlers.RemoveAll<SelectCommand>(); 
			this.CommandHandlers.RemoveAll<DeleteCommand>();
			this.CommandHandlers.RemoveAll<MoveCommand>(); 
			this.CommandHandlers.RemoveAll<CommentMoveCommand>(); 
			this.CommandHandlers.RemoveAll<FocusCommand>(); 
			this.CommandHandlers.Add(new OperationCommentCommandHandler(this, this.diagram.ControllerService));
		}

		protected override void FillShape(IShape shape)
		{
			base.FillShape(shape);
			// Boxes within the limit keep the size set by base.FillShape.
			if (base.TextBox.Shape.Size.Width.Value <= this.maxTextWidth)
				return;
			CommentModel comment;
			// Clears comment when the operation owns both a statistics and an operation comment
			// and neither is this model; otherwise comment keeps the last value TryGetComment
			// wrote.
			if (this.OperationModel.TryGetComment(PlanCommentKind.Statistics, out comment) && !(comment is null) && !comment.Equals(base.Model)
				&& this.OperationModel.TryGetComment(PlanCommentKind.Operation, out comment) && !comment.Equals(base.Model))
				comment = (CommentModel)(null);
			if (comment is null)
				return;
			StatisticsCommentModel statisticsComment = (StatisticsCommentModel)(comment as StatisticsCommentModel);
			if (statisticsComment is null)
			{
				base.TextBox.AutoSize = false;
				base.TextBox.Shape.Size = new SizeD((double)this.maxTextWidth, base.TextBox.Shape.Size.Height.Value);
				base.TextBox.EnableEllipsis = true;
				base.TextBox.Shape.HintText = base.TextBox.Shape.Text;
				return;
			}
			// FixWidth marks the statistics comment, so later fills skip the resize.
			if (!statisticsComment.IsWidthFixed())
			{
				base.TextBox.AutoSize = false;
				base.TextBox.Shape.Size = new SizeD((double)this.maxTextWidth, base.TextBox.Shape.Size.Height.Value);
				base.TextBox.Shape.HintText = base.TextBox.Shape.Text;
				statisticsComment.FixWidth(this.maxTextWidth);
			}
		}

		private void InitializeAppearance()
		{
			IProfilerPropertiesResolver resolver = this.diagram.ViewService.GetService<IProfilerPropertiesResolver>();
			this.TextCommentModel.Color = Color.Transparent;
			this.TextCommentModel.Font = resolver.GetCommentFont();
			// Half the operation width, scaled: width 100 at scale 1.5 gives 75; LineTop with
			// height 40 and Offset 5 gives y = 45 * 1.5 = 67.5.
			double x = this.OperationModel.Size.WidthValue / 2.0 * Devart.Shell.Common.Utils.WinUtils.ScaleFactor;
			if (this.TextCommentModel.Align == ShapeAlignStyle.LineTop)
			{
				double y = (this.OperationModel.Size.HeightValue + (double)this.TextCommentModel.Offset) * Devart.Shell.Common.Utils.WinUtils.ScaleFactor;
				this.TextCommentModel.CommentOffset = new PointD(x, y, new PixelUnit());
				return;
			}
			if (this.TextCommentModel.Align == ShapeAlignStyle.LineBottom)
				this.TextCommentModel.CommentOffset = new PointD(x, (double)(-this.TextCommentModel.Offset), new PixelUnit());
		}
	}
}

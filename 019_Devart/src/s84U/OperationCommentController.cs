/*
 * Drives the text label attached to a plan operation in the diagram, showing either a row count or
 * a data size depending on the current line-width mode. The constructor reads the mode from the
 * I8M7 service and passes OnLineWidthTypeChanged to its Y8MP method. ModelDeleting passes the same
 * handler to o8Mv before the base deletion runs. UpdateText derives the text from the operation's
 * model, SetRowCount overrides it with a given count, and SetCommentOffset positions the label.
 */
using Devart.SytaTor.SqlServer.Profiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.Diagram;
using System;
using System.Drawing;
using System.Globalization;

namespace s84U
{
	internal class OperationCommentController : CommentController
	{
		private CommentModel _comment;

		/// <summary>
		/// The operation holding the comment; its BaseModel supplies the row counts and sizes.
		/// </summary>
		private OperationModel _operation;

		private Diagram _diagram;

		/// <summary>
		/// The current display mode, cached so that UpdateText and SetRowCount can choose the text
		/// without asking the service.
		/// </summary>
		private LineWidthTypeState _lineWidthType;

		public OperationCommentController(ControllerService context, IModel model)
			: base(context, model)
		{
			I8M7 service = ((ServiceProviderBase)context).GetService<I8M7>();
			this._lineWidthType = service.D8M1();
			service.Y8MP(new EventHandler<Devart.Shell.EventArgs<LineWidthTypeState>>(this.OnLineWidthTypeChanged));
			// The model must be a CommentModel held by an OperationModel; otherwise these casts
			// throw.
			this._comment = (CommentModel)base.Model;
			this._operation = (OperationModel)this._comment.HolderModel;
			this._diagram = context.Diagram;
			this.Initialize();
		}

		public void SetCommentOffset(int new_offset)
		{
			// Centres the label horizontally on its measured text width and places it vertically
			// at half the operation's height plus new_offset. Example: text 80 wide, operation 40
			// high and offset 6 give (-40, 26) in pixels.
			double width = this._diagram.ControllerService.ViewService.FontHelper.MeasureString(this._comment.Text, this._comment.Font, StringFormat.GenericDefault).Width.ToFloat(this._diagram.ControllerService.MeasureConverter);
			this._comment.CommentOffset = new PointD(-width / 2.0, (double)((Devart.Diagram.Model)this._operation).Size.HeightValue / 2.0 + (double)new_offset, new PixelUnit());
		}

		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			// Select, delete, move and focus commands get no handler from this controller.
			base.CommandHandlers.RemoveAll<SelectCommand>();
			base.CommandHandlers.RemoveAll<DeleteCommand>();
			base.CommandHandlers.RemoveAll<MoveCommand>();
			base.CommandHandlers.RemoveAll<FocusCommand>();
		}

		protected override void ModelDeleting(object sender, EventArgs e)
		{
			I8M7 service = ((ServiceProviderBase)base.ControllerService).GetService<I8M7>();
			// The delegate is built from the same method as in the constructor, so the one passed
			// to o8Mv equals the one passed to Y8MP.
			service.o8Mv(new EventHandler<Devart.Shell.EventArgs<LineWidthTypeState>>(this.OnLineWidthTypeChanged));
			base.ModelDeleting(sender, e);
		}

		private void OnLineWidthTypeChanged(object sender, Devart.Shell.EventArgs<LineWidthTypeState> e)
		{
			this._lineWidthType = e.Value;
			this.UpdateText();
		}

		private void Initialize()
		{
			u8HQ service = ((ServiceProviderBase)this._diagram.ViewService).GetService<u8HQ>();
			this._comment.Color = System.Drawing.Color.Transparent;
			this._comment.Font = service.N8HV();
			this.UpdateText();
		}

		private void UpdateText()
		{
			RelOperationViewModel relOperationViewModel = this._operation.BaseModel as RelOperationViewModel;
			// Rows mode prefers actual rows when the relational view model has them and otherwise
			// uses estimates, formatted N0 in the invariant culture (1234567 gives "1,234,567");
			// non-relational operations always use BaseModel.EstRows. Other modes leave the text
			// unchanged.
			switch (this._lineWidthType)
			{
			case LineWidthTypeState.LineWidthRows:
				if (relOperationViewModel != null)
				{
					this._comment.Text = ((!relOperationViewModel.HasActualRows) ? string.Format(CultureInfo.InvariantCulture, "{0:N0}", relOperationViewModel.EstRows) : string.Format(CultureInfo.InvariantCulture, "{0:N0}", relOperationViewModel.ActualRows));
				}
				else
				{
					this._comment.Text = string.Format(CultureInfo.InvariantCulture, "{0:N0}", this._operation.BaseModel.EstRows);
				}
				break;
			case LineWidthTypeState.LineWidthDataSize:
			{
				// Data-size mode chooses actual dataflow size over the estimate in the same way,
				// then formats through ProfilerUtils.d8Hx.
				double s = 0.0;
				if (relOperationViewModel != null)
				{
					s = (relOperationViewModel.HasActualRows ? relOperationViewModel.ActualDatafowSize : relOperationViewModel.EstDataSize);
				}
				else
				{
					s = this._operation.BaseModel.EstDataSize;
				}
				this._comment.Text = ProfilerUtils.d8Hx(s).ToString();
				break;
			}
			}
		}

		public void SetRowCount(ulong value)
		{
			switch (this._lineWidthType)
			{
			case LineWidthTypeState.LineWidthRows:
				// Unlike UpdateText, this formats N0 with the current culture.
				this._comment.Text = value.ToString("N0");
				break;
			case LineWidthTypeState.LineWidthDataSize:
			{
				RelOperationViewModel relOperationViewModel = this._operation.BaseModel as RelOperationViewModel;
				double num = 0.0;
                // The size is average row size times the given count, so 100 × 2000 gives 200000;
                // non-relational operations fall back to the estimated size and ignore the value.
                num = ((relOperationViewModel != null) ? ((double)relOperationViewModel.Operation.AvgRowSize * (double)value) : this._operation.BaseModel.EstDataSize);
                this._comment.Text = ProfilerUtils.d8Hx(num).ToString();
				break;
			}
			}
		}
	}
}

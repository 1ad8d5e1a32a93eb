/*
 * Places an operator's label below the model that holds it and styles it from the profiler
 * properties resolver. CreateShape first moves the label model to its computed spot and only then
 * builds the TextShape. FillShape later applies the resolver's comment font and, for a label still
 * black, the resolver's foreground colour.
 */
using System.Drawing;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Keeps an operator's label centred under the operator, one line per label kind.
	/// </summary>
	internal class OperationTextCommentModelController : CommentController
	{
		public OperationTextCommentModelController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}

		private OperationTextCommentModel TextCommentModel
		{
			get { return (OperationTextCommentModel)Model; }
		}

		protected override IShape CreateShape()
		{
			IModel holder = TextCommentModel.HolderModel;
			if (holder != null)
			{
				// Centres the label on the holder. A holder at x 100 that is 80 wide, with a label
				// Width of 60, gives x = 100 + (80 - 60) / 2 = 110. A holder narrower than Width
				// makes the label start left of it.
				double x = holder.Location.XValue + (holder.Size.WidthValue - OperationTextCommentModel.Width) / 2;
				// Kind 0 sits 2 units below the holder's bottom edge, and each higher kind sits
				// one more LineHeight lower, so each kind gets its own line.
				double y = holder.Location.YValue + holder.Size.HeightValue + 2 + (int)TextCommentModel.Kind * OperationTextCommentModel.LineHeight;
				PointD location = new PointD(x, y);
				// Points are compared by their text form, so the location is assigned only when
				// that text differs.
				if (location.ToString() != TextCommentModel.Location.ToString())
				{
					// Moving the label raises Changed, which only drops the shape made here.
					TextCommentModel.Location = location;
				}
			}
			// The shape is built even when there is no holder; the model then keeps the location
			// it already had.
			return new TextShape(TextCommentModel);
		}

		protected override void FillShape(IShape shapeToFill)
		{
			IProfilerPropertiesResolver resolver = ControllerService.ViewService.GetService<IProfilerPropertiesResolver>();
			// Without a resolver in the view's services, the shape keeps its own font and the
			// model keeps its colour.
			if (resolver != null)
			{
				((Shape)shapeToFill).Font = resolver.GetCommentFont();
				// Only an exact black is replaced, so a label given any other colour keeps it.
				// Once replaced, the model no longer matches black unless the resolver itself
				// returns black.
				if (TextCommentModel.ForeColor == Color.Black)
					TextCommentModel.ForeColor = resolver.GetForeColor();
			}
		}
	}
}

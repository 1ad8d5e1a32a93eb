using System;

namespace Devart.Diagram
{
	/// <summary>
	/// Draws one model element: it makes the element's shape and fills it from the model.
	/// </summary>
	public class Controller
	{
		private IShape shape;

		public Controller(ControllerService controllerService, IModel model)
		{
			ControllerService = controllerService;
			Model = model;
			if (model != null)
			{
				model.Deleting += ModelDeleting;
				model.Changed += ModelChanged;
			}
		}

		public ControllerService ControllerService { get; private set; }

		public IModel Model { get; private set; }

		/// <summary>
		/// The element's shape, made and filled on first use.
		/// </summary>
		public IShape Shape
		{
			get
			{
				if (shape == null)
				{
					// Filling may change the model (which drops the shape): the new shape is kept.
					IShape created = CreateShape();
					if (created != null)
						FillShape(created);
					shape = created;
				}
				return shape;
			}
		}

		/// <summary>
		/// Makes the shape again from the model at the next drawing.
		/// </summary>
		public virtual void Refresh()
		{
			shape = null;
			ControllerService.Invalidate();
		}

		/// <summary>
		/// Called when the pointer comes onto the element.
		/// </summary>
		public virtual void OnMouseEnter()
		{
		}

		public virtual bool CanSelect()
		{
			return true;
		}

		protected virtual IShape CreateShape()
		{
			LinkModel link = Model as LinkModel;
			if (link != null)
				return new LinkShape(ControllerService, link);
			CommentModel comment = Model as CommentModel;
			if (comment != null)
				return new TextShape(comment);
			return Model == null ? null : new RectangleShape(Model);
		}

		protected virtual void FillShape(IShape shapeToFill)
		{
		}

		protected virtual void ModelDeleting(object sender, EventArgs e)
		{
			Model.Deleting -= ModelDeleting;
			Model.Changed -= ModelChanged;
		}

		private void ModelChanged(object sender, EventArgs e)
		{
			shape = null;
			ControllerService.Invalidate();
		}
	}
}

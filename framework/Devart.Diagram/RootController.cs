using System;
using System.Collections.Generic;
using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// The controller of the root model: the background and the controllers of the elements.
	/// </summary>
	public class RootController : Controller
	{
		private readonly List<Controller> children = new List<Controller>();
		private readonly List<Type> additionalActions = new List<Type>();

		public RootController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
			BackLayer = new RootShape();
		}

		/// <summary>
		/// The controllers of the root model's elements, in drawing order.
		/// </summary>
		public IList<Controller> Children
		{
			get { return children; }
		}

		/// <summary>
		/// The background drawn under the elements.
		/// </summary>
		public RootShape BackLayer { get; private set; }

		/// <summary>
		/// The actions this diagram offers beside the default ones.
		/// </summary>
		public IList<Type> AdditionalActions
		{
			get { return additionalActions; }
		}

		/// <summary>
		/// The rectangle holding every element; empty when there is none.
		/// </summary>
		public RectangleD WorkArea
		{
			get
			{
				RectangleD? area = null;
				foreach (Controller controller in children)
				{
					Model model = controller.Model as Model;
					if (model == null || model is LinkModel)
						continue;
					area = area.HasValue ? RectangleD.Union(area.Value, model.Bounds) : model.Bounds;
				}
				return area ?? new RectangleD(0, 0, 0, 0);
			}
		}

		public void RegisterAdditionalActions(Type[] actionTypes)
		{
			additionalActions.AddRange(actionTypes);
		}

		/// <summary>
		/// The keyboard handler the diagram uses while this root is shown.
		/// </summary>
		public virtual Type GetKeyboardHandlerType()
		{
			return typeof(DefaultKeyboardHandler);
		}

		public override void Refresh()
		{
			FillShape(BackLayer);
			foreach (Controller controller in children)
				controller.Refresh();
			base.Refresh();
		}

		protected override IShape CreateShape()
		{
			return BackLayer;
		}

		protected override void FillShape(IShape shapeToFill)
		{
			BackLayer.Color = ControllerService.ViewService.Palette.BackColor;
		}
	}
}

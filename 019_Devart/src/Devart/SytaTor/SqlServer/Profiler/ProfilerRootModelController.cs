/*
 * Root controller of the profiler diagram: it adds the export-to-image action, uses
 * ProfilerDiagramKeyboardHandler for keys, and paints the back layer with the resolver's
 * background colour.
 */
using System;
using Devart.Diagram;
using Devart.SytaTor.Diagram.Actions;

namespace Devart.SytaTor.SqlServer.Profiler
{
	public class ProfilerRootModelController : FreeFormRootController
	{
		public ProfilerRootModelController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
			this.RegisterAdditionalActions(new Type[1]
			{
				typeof(ExportToImageAction)
			});
		}

		public override Type GetKeyboardHandlerType()
		{
			return typeof(ProfilerDiagramKeyboardHandler);
		}

		private IProfilerPropertiesResolver PropertiesResolver
		{
			get
			{
				return this.ControllerService.ViewService.GetService<IProfilerPropertiesResolver>();
			}
		}

		protected override void FillShape(IShape shapeToFill)
		{
			base.FillShape(shapeToFill);
			// The resolver is fetched from the view service on each access; if none is registered,
			// the base colour stays.
			if (this.PropertiesResolver != null)
				base.BackLayer.Color = this.PropertiesResolver.GetBackgroundColor();
		}

		public void LayoutLinkComments()
		{
			// Only direct children that are LinkCommentControllers are laid out again.
			for (int i = 0; i < base.Children.Count; i++)
			{
				LinkCommentController controller = base.Children[i] as LinkCommentController;
				if (controller != null)
					controller.LayoutLinkComment();
			}
		}
	}
}

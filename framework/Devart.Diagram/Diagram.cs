using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Devart.Diagram
{
	/// <summary>
	/// A diagram: the model (ModelService), a controller per model element (ControllerService), the
	/// view (ViewService: its control, colours, options) and printing.
	/// </summary>
	public class Diagram : IDisposable
	{
		private readonly List<AddIn> addIns = new List<AddIn>();
		private ControllerFactoryRegistry controllerFactoryRegistry;

		public Diagram(string name)
		{
			Name = name;
			Options = new DiagramOptions();
			ModelService = new ModelService();
			ViewService = new ViewService(this);
			ControllerService = new ControllerService(this);
			PrintService = new PrintService(this);
			controllerFactoryRegistry = GetDefaultControllerFactoryRegistry();
			ModelService.RootModelChanged += (sender, e) => ControllerService.Rebuild();
			ControllerService.Rebuild();
		}

		/// <summary>
		/// The diagram's kind (the format name of what it saves).
		/// </summary>
		public string Name { get; private set; }

		public DiagramOptions Options { get; private set; }

		public ModelService ModelService { get; private set; }

		public ControllerService ControllerService { get; private set; }

		public ViewService ViewService { get; private set; }

		public PrintService PrintService { get; private set; }

		public ControllerFactoryRegistry ControllerFactoryRegistry
		{
			get { return controllerFactoryRegistry; }
			set
			{
				controllerFactoryRegistry = value ?? GetDefaultControllerFactoryRegistry();
				ControllerService.Rebuild();
			}
		}

		public static ActionCollection GetDefaultActionTypes()
		{
			return new ActionCollection();
		}

		/// <summary>
		/// Root models get a free-form root, links a link controller, comments a comment controller and
		/// any other element a box.
		/// </summary>
		public static ControllerFactoryRegistry GetDefaultControllerFactoryRegistry()
		{
			return new ControllerFactoryRegistry
			{
				{ typeof(RootModel), typeof(FreeFormRootController) },
				{ typeof(LinkModel), typeof(LinkController) },
				{ typeof(CommentModel), typeof(CommentController) },
				{ typeof(Model), typeof(Controller) }
			};
		}

		/// <summary>
		/// The element controllers in drawing order: links, then elements, then comments.
		/// </summary>
		public static IEnumerable<Controller> GetDrawingOrder(RootController root)
		{
			return root.Children.OrderBy(c => c.Model is LinkModel ? 0 : c.Model is CommentModel ? 2 : 1);
		}

		public void RegisterAddIn(AddIn addIn)
		{
			addIns.Add(addIn);
			addIn.Attach(this);
		}

		public void UnregisterAddIn(AddIn addIn)
		{
			if (addIn != null && addIns.Remove(addIn))
				addIn.Detach();
		}

		public void RemoveAllServices()
		{
			ControllerService.RemoveAllServices();
			ViewService.RemoveAllServices();
		}

		/// <summary>
		/// Draws every element (and the frame of the selected one when asked) on the canvas.
		/// </summary>
		public void Draw(ICanvas canvas, bool drawSelection)
		{
			RootController root = ControllerService.RootController;
			if (root == null)
				return;
			foreach (Controller controller in GetDrawingOrder(root))
			{
				IShape shape = controller.Shape;
				if (shape != null)
					shape.Draw(canvas);
			}
			Controller selected = ControllerService.SelectionService.PrimarySelection;
			if (drawSelection && selected != null && selected != root && selected.Shape != null)
			{
				RectangleD b = selected.Shape.Bounds;
				canvas.DrawRectangle(ViewService.Palette.FocusPen.Color, 1f, new RectangleD(b.Left - 3, b.Top - 3, b.Width + 6, b.Height + 6));
			}
		}

		/// <summary>
		/// A picture of the whole diagram at full scale with a margin.
		/// </summary>
		public Bitmap CreateImage()
		{
			const int margin = 10;
			RectangleD area = ControllerService.RootController.WorkArea;
			Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(area.Width) + 2 * margin), Math.Max(1, (int)Math.Ceiling(area.Height) + 2 * margin));
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				Color back = ControllerService.RootController.BackLayer.Color;
				graphics.Clear(back.IsEmpty || back.A == 0 ? ViewService.Palette.BackColor : back);
				Draw(new GdiCanvas(graphics, new PointD(area.Left - margin, area.Top - margin), 1f), false);
			}
			return bitmap;
		}

		public void Dispose()
		{
			foreach (AddIn addIn in addIns.ToList())
				UnregisterAddIn(addIn);
			ViewService.DrawService.DiagramControl.Dispose();
		}
	}
}

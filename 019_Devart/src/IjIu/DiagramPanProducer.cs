/*
 * Turns a left-button press on the diagram into panning. The producer clears the selection and
 * marks the event handled. If the root controller supports SetViewPortCommand, it also registers a
 * DiagramPanHandler, starting at the press point, as an active producer. The handler sets the
 * drag-hand cursor in Init and sets it again during moves.
 */
using System.Drawing;
using System.Windows.Forms;

using Devart.Diagram;

namespace IjIu
{
    internal class DiagramPanProducer : SelectionProducer
    {
        public DiagramPanProducer(ControllerService controllerService)
            : base(controllerService)
        { 
        }

        protected override void OnMouseDown(DiagramMouseEventArgs e)
        {
            // The base handling runs first; other buttons get only that.
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Unselect models on pan.
                base.Select(false);

                e.Handled = true;

                // Without SetViewPortCommand support, the press still clears the selection and is
                // consumed, but no pan handler is added.
                if (((Controller)base.ControllerService.RootController).IsCommandTypeSupported(typeof(SetViewPortCommand)))
                {
                    var modelController = new DiagramPanHandler(base.ControllerService, base.ControllerService.InteractionService.ViewPortService);
                    modelController.StartPoint = e.Point;
                    base.ControllerService.InteractionService.ProducerService.AddActiveProducer(modelController);
                }
            }
        }

        /// <summary>
        /// Handles mouse pan.
        /// </summary>
        public class DiagramPanHandler : PanInteractionHandler
		{
			public DiagramPanHandler(ControllerService controllerService, ViewPortService viewPortService)
				: base(controllerService, viewPortService)
			{
			}

			public override void Init()
			{
				base.Init();
				// Change cursor on pan mode
                base.ControllerService.ViewService.DrawService.Cursor = Devart.Diagram.DiagramCursors.DragHand;
			}

			protected override void OnMouseMove(DiagramMouseEventArgs e)
			{
				// The cursor is set again on any move in which it is not the drag hand, before the
				// base handling runs.
				if (base.ControllerService.ViewService.DrawService.Cursor != DiagramCursors.DragHand)
				{
					base.ControllerService.ViewService.DrawService.Cursor = DiagramCursors.DragHand;
				}
				base.OnMouseMove(e);
			}
		}
    }
}

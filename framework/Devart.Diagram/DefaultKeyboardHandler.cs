/*
 * Turns key presses into view moves. Arrow keys scroll by a fixed step of 20. PageUp and PageDown
 * scroll by the control's height. The numeric keypad's Add and Subtract keys multiply or divide
 * the scale by 1.25. Only these keys mark the event handled.
 */
using System.Windows.Forms;

namespace Devart.Diagram
{
	/// <summary>
	/// Arrows and page keys scroll the view, + and - zoom it.
	/// </summary>
	public class DefaultKeyboardHandler : KeyboardHandler
	{
		private const double Step = 20;

		public DefaultKeyboardHandler(ControllerService controllerService)
			: base(controllerService)
		{
		}

		public override void OnKeyDown(KeyEventArgs e)
		{
			ViewPortService viewPort = ControllerService.InteractionService.ViewPortService;
			double page = ControllerService.ViewService.DrawService.DiagramControl.Height;
			switch (e.KeyCode)
			{
				case Keys.Left:
					viewPort.Scroll(-Step, 0);
					break;
				case Keys.Right:
					viewPort.Scroll(Step, 0);
					break;
				case Keys.Up:
					viewPort.Scroll(0, -Step);
					break;
				case Keys.Down:
					viewPort.Scroll(0, Step);
					break;
				case Keys.PageUp:
					viewPort.Scroll(0, -page);
					break;
				case Keys.PageDown:
					viewPort.Scroll(0, page);
					break;
				case Keys.Add:
					// Each press multiplies the scale by 1.25: 1 becomes 1.25, then 1.5625.
					// Subtract divides it back the same way.
					viewPort.SetScale(viewPort.ViewPort.Scale * 1.25f);
					break;
				case Keys.Subtract:
					viewPort.SetScale(viewPort.ViewPort.Scale / 1.25f);
					break;
				default:
					// Other keys return without setting Handled, so they stay available to other
					// handlers.
					return;
			}
			e.Handled = true;
		}
	}
}

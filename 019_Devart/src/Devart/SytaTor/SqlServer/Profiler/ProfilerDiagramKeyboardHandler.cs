/*
 * Passes only PageUp, PageDown, the arrow keys and keypad Add and Subtract to the default diagram
 * handler; every other key is ignored.
 */
using Devart.Diagram;
using System.Windows.Forms;

namespace Devart.SytaTor.SqlServer.Profiler
{
	internal class ProfilerDiagramKeyboardHandler : DefaultKeyboardHandler
	{
		public ProfilerDiagramKeyboardHandler(ControllerService controllerService) : base(controllerService)
		{
		}

		public override void OnKeyDown(KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			switch (keyCode)
			{
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				case Keys.Add:
				case Keys.Subtract:
					base.OnKeyDown(e);
					break;
			}
		}
	}
}

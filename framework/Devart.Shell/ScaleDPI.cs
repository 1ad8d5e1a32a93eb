using System.Drawing;

namespace Devart.Shell
{
	/// <summary>
	/// Sizes given for 96 DPI, scaled to the screen's DPI.
	/// </summary>
	public static class ScaleDPI
	{
		private static float? dpiX;

		public static int ScaleHorizontal(int value)
		{
			if (dpiX == null)
			{
				using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
				{
					dpiX = graphics.DpiX;
				}
			}
			return (int)(value * dpiX.Value / 96f);
		}
	}
}

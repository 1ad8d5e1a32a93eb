using System.Drawing;

namespace Devart.Shell.Common.Utils
{
	/// <summary>
	/// Scales sizes given for 96 DPI to the screen's DPI.
	/// </summary>
	public static class ScaleHelper
	{
		public static int ScaleHorizontal(int value)
		{
			using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
			{
				return (int)System.Math.Round(value * graphics.DpiX / 96f);
			}
		}
	}
}

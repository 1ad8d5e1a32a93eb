using Devart.Shell.Common.Utils;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// Converts between sizes on the screen and sizes designed for 96 DPI (ScalableControl.ScaleDPI).
	/// </summary>
	public class DpiScaling
	{
		public int ScaleHorizontal(int value)
		{
			return WinUtils.Scale(value);
		}

		public int ScaleVertical(int value)
		{
			return WinUtils.Scale(value);
		}

		/// <summary>
		/// The size in pixels back in 96 DPI units.
		/// </summary>
		public int DeScaleHorizontal(int value)
		{
			return (int)System.Math.Round(value / WinUtils.ScaleFactor);
		}

		public int DeScaleVertical(int value)
		{
			return (int)System.Math.Round(value / WinUtils.ScaleFactor);
		}
	}
}

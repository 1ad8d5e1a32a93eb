using System;
using System.Drawing;

namespace Devart.Shell.Common.Utils
{
	/// <summary>
	/// Screen helpers: sizes designed for 96 DPI are scaled to the screen's DPI.
	/// </summary>
	public static class WinUtils
	{
		private static double? scaleFactor;

		[System.Runtime.InteropServices.DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int _controlfp(int newControl, int mask);

		/// <summary>
		/// Puts the floating point unit back to the .NET defaults (drawing libraries and printer drivers
		/// may change it); only Windows has such a control word to reset.
		/// </summary>
		public static void FixFPU()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				// _CW_DEFAULT under the _MCW_EM | _MCW_RC | _MCW_PC masks.
				_controlfp(0x9001F, 0xFFFFF);
			}
		}

		/// <summary>
		/// True when the screen uses large fonts (more than 96 DPI).
		/// </summary>
		public static bool SystemHasLargeFonts
		{
			get { return ScaleFactor > 1; }
		}

		/// <summary>
		/// The screen's DPI divided by 96 (1 where no screen can be asked).
		/// </summary>
		public static double ScaleFactor
		{
			get
			{
				if (!scaleFactor.HasValue)
				{
					double factor = 1d;
					try
					{
						using (Bitmap bitmap = new Bitmap(1, 1))
						using (Graphics graphics = Graphics.FromImage(bitmap))
						{
							factor = graphics.DpiX / 96d;
						}
					}
					catch (Exception)
					{
					}
					scaleFactor = factor > 0 ? factor : 1d;
				}
				return scaleFactor.Value;
			}
		}

		/// <summary>
		/// The size in pixels scaled by ScaleFactor.
		/// </summary>
		public static int Scale(int value)
		{
			return (int)Math.Round(value * ScaleFactor);
		}
	}
}

using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Devart.Shell.Common.Utils
{
	public static class MiscUtils
	{
		/// <summary>
		/// True when the moniker names a file (rooted or not); false for an empty moniker, one with
		/// a scheme ("name://...") or one with characters a path cannot hold.
		/// </summary>
		public static bool IsFileDocument(string moniker)
		{
			if (string.IsNullOrEmpty(moniker) || moniker.Contains("://"))
			{
				return false;
			}
			return moniker.IndexOfAny(Path.GetInvalidPathChars()) < 0;
		}

		/// <summary>
		/// Loads the bitmap an assembly embeds under a manifest resource name that ends with the given
		/// name (ignoring case); null when there is none.
		/// </summary>
		public static Bitmap GetBitmap(Assembly assembly, string name)
		{
			foreach (string resourceName in assembly.GetManifestResourceNames())
			{
				if (resourceName.EndsWith(name, StringComparison.InvariantCultureIgnoreCase))
				{
					using (Stream stream = assembly.GetManifestResourceStream(resourceName))
					{
						if (stream != null)
						{
							// The bitmap is copied so that it does not depend on the closed stream.
							using (Bitmap bitmap = new Bitmap(stream))
							{
								return new Bitmap(bitmap);
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Opens the link in a new window of the default browser; target names the window.
		/// </summary>
		public static void OpenLinkNewWindow(string url, string target)
		{
			if (string.IsNullOrEmpty(url))
			{
				return;
			}
			try
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
			}
			catch (System.Exception ex)
			{
				ServiceManager.TraceException(typeof(MiscUtils), ex);
			}
		}
	}
}

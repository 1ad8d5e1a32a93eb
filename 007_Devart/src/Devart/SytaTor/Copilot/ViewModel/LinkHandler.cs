using System;
using System.Diagnostics;

namespace Devart.SytaTor.Copilot.ViewModel
{
	/// <summary>
	/// Opens a link of a reply in the browser; only http and https links are opened.
	/// </summary>
	public class LinkHandler
	{
		public bool Handle(string link)
		{
			Uri uri;
			if (!Uri.TryCreate(link, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
			{
				return false;
			}
			Open(uri);
			return true;
		}

		protected virtual void Open(Uri uri)
		{
			Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
		}
	}
}

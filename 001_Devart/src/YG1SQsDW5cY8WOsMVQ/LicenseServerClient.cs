using System;
using System.Net;

namespace YG1SQsDW5cY8WOsMVQ
{
	/// <summary>
	/// Talks to the licence server a licence names: posts the request bytes to its address and
	/// returns the bytes it answers with. A refusal or a failed connection throws (WebException).
	/// </summary>
	internal class LicenseServerClient
	{
		private readonly string address;

		internal LicenseServerClient(string address)
		{
			this.address = address;
		}

		internal IWebProxy Proxy { get; set; }

		internal byte[] beg(byte[] request)
		{
			if (string.IsNullOrEmpty(address))
			{
				throw new InvalidOperationException("No licence server address.");
			}
			using (WebClient client = new WebClient())
			{
				if (Proxy != null)
				{
					client.Proxy = Proxy;
				}
				client.Headers[HttpRequestHeader.ContentType] = "application/octet-stream";
				return client.UploadData(address, "POST", request);
			}
		}
	}
}

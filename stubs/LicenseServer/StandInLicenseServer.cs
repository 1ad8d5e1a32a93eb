// Stand-in for the product's online licensing service, which cannot be had here (stubs/LicenseServer).
// A tiny HTTP server on 127.0.0.1 that ALWAYS refuses: every request, whatever its path or body,
// gets HTTP 500 with the JSON fault {"ErrorCode": <code>, "Message": <text>} that the product's
// LicenseActivator reads as a LicenseException with that error code name. It grants, stores and
// answers nothing else.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServer
{
	public sealed class StandInLicenseServer : IDisposable
	{
		/// <summary>
		/// The error code a refusal names unless another is given.
		/// </summary>
		public const string DefaultErrorCode = "NoProductLicences";

		private readonly HttpListener listener;
		private readonly string errorCode;
		private readonly Thread thread;
		private int requestCount;

		/// <summary>
		/// Starts listening on http://127.0.0.1:port/ at once.
		/// </summary>
		public StandInLicenseServer(int port, string errorCode)
		{
			this.errorCode = string.IsNullOrEmpty(errorCode) ? DefaultErrorCode : errorCode;
			Address = "http://127.0.0.1:" + port + "/";
			listener = new HttpListener();
			listener.Prefixes.Add(Address);
			listener.Start();
			thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// The base address the product's licensing setting points at.
		/// </summary>
		public string Address { get; private set; }

		/// <summary>
		/// The requests refused so far.
		/// </summary>
		public int RequestCount
		{
			get { return Volatile.Read(ref requestCount); }
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (InvalidOperationException)
				{
					return;
				}
				Refuse(context);
			}
		}

		private void Refuse(HttpListenerContext context)
		{
			try
			{
				using (StreamReader reader = new StreamReader(context.Request.InputStream))
				{
					reader.ReadToEnd();
				}
				Interlocked.Increment(ref requestCount);
				string body = "{\"ErrorCode\":\"" + errorCode + "\",\"Message\":\"The licensing service stand-in refuses every request (" + errorCode + ").\"}";
				byte[] data = Encoding.UTF8.GetBytes(body);
				context.Response.StatusCode = 500;
				context.Response.ContentType = "application/json";
				context.Response.ContentLength64 = data.Length;
				context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.OutputStream.Close();
			}
			catch (Exception)
			{
				context.Response.Abort();
			}
		}

		public void Dispose()
		{
			try
			{
				listener.Stop();
				listener.Close();
			}
			catch (ObjectDisposedException)
			{
			}
			thread.Join(5000);
		}

		/// <summary>
		/// LicenseServer.StandIn [port [errorCode]]: serves until Enter is pressed or the input ends.
		/// </summary>
		public static int Main(string[] args)
		{
			int port = 8765;
			if (args.Length > 0 && !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: LicenseServer.StandIn [port [errorCode]]");
				return 2;
			}
			string code = args.Length > 1 ? args[1] : DefaultErrorCode;
			using (StandInLicenseServer server = new StandInLicenseServer(port, code))
			{
				Console.WriteLine("Licensing service stand-in at " + server.Address + " refuses every request with " + code + ".");
				Console.ReadLine();
			}
			return 0;
		}
	}
}

using System;
using System.Threading;

namespace VaultClientNetLib
{
	/// <summary>
	/// Keeps the session alive during a long blocking server call: the thread pings the server
	/// through the connection at a set interval until SetExitFlag.
	/// </summary>
	public class PingThread
	{
		/// <summary>
		/// Milliseconds between two pings.
		/// </summary>
		public static int PingIntervalMilliseconds = 30000;

		private readonly ManualResetEvent _exit = new ManualResetEvent(false);
		private string _url;
		private VaultConnection _connection;

		private PingThread()
		{
		}

		/// <summary>
		/// The service address the pings go to.
		/// </summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>
		/// The connection whose session is kept alive.
		/// </summary>
		public VaultConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		/// <summary>
		/// Makes a ping object and a background thread (not started) that runs it.
		/// </summary>
		public static bool CreateThreadInstance(out Thread thread, out PingThread ping)
		{
			ping = new PingThread();
			PingThread p = ping;
			thread = new Thread(p.Run);
			thread.IsBackground = true;
			return true;
		}

		/// <summary>
		/// Tells the thread to stop.
		/// </summary>
		public void SetExitFlag()
		{
			_exit.Set();
		}

		private void Run()
		{
			while (!_exit.WaitOne(PingIntervalMilliseconds))
			{
				VaultConnection conn = _connection;
				if (conn == null)
				{
					continue;
				}
				try
				{
					conn.Ping();
				}
				catch (Exception)
				{
					// A failed ping is retried at the next interval; the main call reports
					// its own failure.
				}
			}
		}
	}
}

using System;
using System.IO;
using System.Threading;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// Copies the Monitor test data (a stand-in data file, a metrics folder) to a fresh folder, so
	/// entry counts and the log start anew, and waits for what the monitor's threads produce.
	/// </summary>
	internal static class MonitorFiles
	{
		/// <summary>
		/// The monitor runs each metric's poller and its collector as long pool tasks (a running
		/// monitor holds a dozen pool threads, and a stopped one frees them only after its longest
		/// interval): the tests give the pool enough threads up front so a new monitor does not wait
		/// for the pool to grow.
		/// </summary>
		public static void EnsurePoolThreads()
		{
			ThreadPool.GetMinThreads(out int workers, out int ports);
			if (workers < 128)
			{
				ThreadPool.SetMinThreads(128, ports);
			}
		}

		public static string Source(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Monitor", name);
		}

		public static string CopyStandIn(string name)
		{
			string directory = Path.Combine(Path.GetTempPath(), "sytator-monitor-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			string target = Path.Combine(directory, name);
			File.Copy(Source(name), target);
			return target;
		}

		public static string ConnectionString(string dataFile)
		{
			return "Data Source=standin:" + dataFile + ";Initial Catalog=master";
		}

		/// <summary>
		/// A connection to the stand-in data file, made as the Explorer makes one.
		/// </summary>
		public static Devart.SytaTor.IDataConnectionSupport Connect(string dataFile)
		{
			return new Devart.SytaTor.DataConnection(new Devart.SytaTor.DataConnectionModel(Devart.SytaTor.Constants.SqlProviderId, ConnectionString(dataFile))).ConnectionSupport;
		}

		/// <summary>
		/// How many times the text occurs in the log.
		/// </summary>
		public static int CountInLog(string dataFile, string text)
		{
			string log = ReadLog(dataFile);
			int count = 0;
			for (int index = log.IndexOf(text, StringComparison.Ordinal); index >= 0; index = log.IndexOf(text, index + text.Length, StringComparison.Ordinal))
			{
				count++;
			}
			return count;
		}

		public static string ReadLog(string dataFile)
		{
			string log = dataFile + ".log";
			if (!File.Exists(log))
			{
				return string.Empty;
			}
			using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (StreamReader reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// Polls the condition until it holds or the time is up; true when it held.
		/// </summary>
		public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
		{
			DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
			while (DateTime.UtcNow < end)
			{
				if (condition())
				{
					return true;
				}
				Thread.Sleep(50);
			}
			return condition();
		}
	}
}

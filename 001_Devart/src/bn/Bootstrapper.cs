using System;
using DdGnuRYf5vBXuLAvyd;
using mLMOULRLDW79N28u3G;
using N6tHBsAkIN0Lh000tI;

namespace bn
{
	/// <summary>
	/// Prepares the protector once per process, before its first check.
	/// </summary>
	internal static class Bootstrapper
	{
		private static bool initialized;

		private static readonly object InitLock = new object();

		/// <summary>
		/// The first call makes the lock timers stop when the process ends, so a timer never
		/// writes a usage record after the process has begun to exit.
		/// </summary>
		internal static void SLV0fFIsptsZtjvFft17()
		{
			lock (InitLock)
			{
				if (initialized)
				{
					return;
				}
				initialized = true;
				AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
			}
		}

		private static void OnProcessExit(object sender, EventArgs e)
		{
			if (ServerCheckTask.wH1cLdp1tL != null)
				ServerCheckTask.wH1cLdp1tL.NNxcT2PcyI();
			if (LocalValidationTask.bu5cDbMeaZ != null)
				LocalValidationTask.bu5cDbMeaZ.bhqcaJ8FnQ();
			if (HeartbeatTask.EXic7BqR9j != null)
				HeartbeatTask.EXic7BqR9j.uIpc8oR4e5();
			if (OfflineCheckTask.pGkcrW5K4X != null)
				OfflineCheckTask.pGkcrW5K4X.nkFcNiI0lt();
			if (PeriodicRefreshTask.rf7cG2ZQlJ != null)
				PeriodicRefreshTask.rf7cG2ZQlJ.Dispose();
		}
	}
}

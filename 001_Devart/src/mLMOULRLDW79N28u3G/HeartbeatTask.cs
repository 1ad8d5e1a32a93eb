using System;
using System.Threading;
using DdGnuRYf5vBXuLAvyd;
using Licensing;

namespace mLMOULRLDW79N28u3G
{
	/// <summary>
	/// The expiration-date lock: every minute it records the time in the usage records and ends
	/// the evaluation once the expiration date is reached.
	/// </summary>
	internal class HeartbeatTask
	{
		internal static HeartbeatTask EXic7BqR9j;

		internal kIjfagNaubOCouljEj cWqcJiHv8A;

		internal Timer fytcWw2GVm;

		private readonly ApplicationLicenseProvider.LicenseSettings settings;
		private readonly UsageState usage;
		private readonly Type type;
		private readonly byte[] key;
		private readonly byte[] iv;
		private bool expired;

		internal HeartbeatTask(ApplicationLicenseProvider.LicenseSettings settings, UsageState usage, Type type, byte[] key, byte[] iv)
		{
			this.settings = settings;
			this.usage = usage;
			this.type = type;
			this.key = key;
			this.iv = iv;
		}

		internal void hNectSQ5Yq(object state)
		{
			DateTime now = DateTime.Now;
			lock (this)
			{
				if (expired)
					return;
				// A clock set back does not move the recorded time back.
				if (DateTime.Compare(now, usage.bad) >= 0)
					usage.bad = now;
				ApplicationLicenseProvider.StoreUsage(usage, type, key, iv);
				if (usage.bad < settings.bce)
					return;
				expired = true;
			}
			if (cWqcJiHv8A == null || cWqcJiHv8A.Expire(settings.bco))
				ApplicationLicenseProvider.ExpireEvaluation(settings, settings.bcu, () => settings.bdf.Replace(LicenseStrings.azh, settings.bce.ToString()).Replace(LicenseStrings.azi, now.ToString()));
		}

		internal void uIpc8oR4e5()
		{
			if (fytcWw2GVm != null)
			{
				fytcWw2GVm.Dispose();
				fytcWw2GVm = null;
			}
		}
	}
}

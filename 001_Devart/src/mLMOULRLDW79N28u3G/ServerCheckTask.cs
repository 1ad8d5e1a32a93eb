/*
 * Counts minutes of evaluation use and ends the evaluation once the allowance is used up. Each
 * call of aYZcufGkZ2 adds one to usage.bah and stores the usage record. When bah reaches
 * settings.bck, it sets expired under the lock, so only one call goes on to ExpireEvaluation and
 * later calls return at once. NNxcT2PcyI stops the task by disposing jngcPEU0fC.
 */
using System;
using System.Threading;
using DdGnuRYf5vBXuLAvyd;
using Licensing;

namespace mLMOULRLDW79N28u3G
{
	/// <summary>
	/// The global-time lock: every minute it adds a minute of use to the usage records and ends
	/// the evaluation once the minutes allowed are used up.
	/// </summary>
	internal class ServerCheckTask
	{
		internal static ServerCheckTask wH1cLdp1tL;

		internal kIjfagNaubOCouljEj OMBcmBJO02;

		internal Timer jngcPEU0fC;

		private readonly ApplicationLicenseProvider.LicenseSettings settings;
		private readonly UsageState usage;
		private readonly Type type;
		private readonly byte[] key;
		private readonly byte[] iv;
		private bool expired;

		internal ServerCheckTask(ApplicationLicenseProvider.LicenseSettings settings, UsageState usage, Type type, byte[] key, byte[] iv)
		{
			this.settings = settings;
			this.usage = usage;
			this.type = type;
			this.key = key;
			this.iv = iv;
		}

		internal void aYZcufGkZ2(object state)
		{
			lock (this)
			{
				if (expired)
					return;
				usage.bah++;
				LicenseHelper.xknI034DBa().fvuaWBrndK(usage.bah);
				ApplicationLicenseProvider.StoreUsage(usage, type, key, iv);
				// Unlike the days count, reaching the limit is enough: with bck 60 the sixtieth
				// call expires, so remaining below is always 0.
				if (usage.bah < settings.bck)
					return;
				expired = true;
			}
			if (OMBcmBJO02 == null || OMBcmBJO02.Expire(settings.bco))
			{
				int remaining = Math.Max(0, settings.bck - usage.bah);
				ApplicationLicenseProvider.ExpireEvaluation(settings, settings.bcz, () => settings.bdj.Replace(LicenseStrings.azn, usage.bah.ToString()).Replace(LicenseStrings.azo, settings.bck.ToString()).Replace(LicenseStrings.azf, remaining.ToString()));
			}
		}

		internal void NNxcT2PcyI()
		{
			if (jngcPEU0fC != null)
			{
				jngcPEU0fC.Dispose();
				jngcPEU0fC = null;
			}
		}
	}
}

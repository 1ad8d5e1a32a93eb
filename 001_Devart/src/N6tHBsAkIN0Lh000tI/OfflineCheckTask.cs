/*
 * Counts days of evaluation use and ends the evaluation once too many are used. Each call of
 * j32cZoniCk adds the whole days since usage.bae to usage.bai and stores the usage record. Once
 * bai exceeds settings.bcc, it sets expired under the lock, so only one call goes on to
 * ExpireEvaluation. nkFcNiI0lt stops the task by disposing FP6cM4LGdo.
 */
using System;
using System.Threading;
using DdGnuRYf5vBXuLAvyd;
using Licensing;

namespace N6tHBsAkIN0Lh000tI
{
	/// <summary>
	/// The days lock: every minute it adds the whole days passed since the last record to the
	/// days of use and ends the evaluation once more days are used than allowed.
	/// </summary>
	internal class OfflineCheckTask
	{
		internal static OfflineCheckTask pGkcrW5K4X;

		internal kIjfagNaubOCouljEj xHSc4nKMVw;

		internal Timer FP6cM4LGdo;

		private readonly ApplicationLicenseProvider.LicenseSettings settings;
		private readonly UsageState usage;
		private readonly Type type;
		private readonly byte[] key;
		private readonly byte[] iv;
		private bool expired;

		internal OfflineCheckTask(ApplicationLicenseProvider.LicenseSettings settings, UsageState usage, Type type, byte[] key, byte[] iv)
		{
			this.settings = settings;
			this.usage = usage;
			this.type = type;
			this.key = key;
			this.iv = iv;
		}

		internal void j32cZoniCk(object state)
		{
			lock (this)
			{
				if (expired)
					return;
				DateTime now = DateTime.Now;
				// TimeSpan.Days drops the rest of a day, and bae is then reset to now. From Monday
				// 10:00 to Wednesday 09:00 counts 1 day, and the next count starts Wednesday
				// 09:00. A clock set back gives 0 or less and changes nothing.
				int days = now.Subtract(usage.bae).Days;
				if (days <= 0)
					return;
				usage.bai += days;
				usage.bae = now;
				LicenseHelper.xknI034DBa().IKvQVYnygd(usage.bai);
				ApplicationLicenseProvider.StoreUsage(usage, type, key, iv);
				// Expiry needs more days than allowed: with bcc 30, day 30 still runs and day 31
				// expires, so remaining below is always 0.
				if (usage.bai <= settings.bcc)
					return;
				expired = true;
			}
			if (xHSc4nKMVw == null || xHSc4nKMVw.Expire(settings.bco))
			{
				int remaining = Math.Max(0, settings.bcc - usage.bai);
				ApplicationLicenseProvider.ExpireEvaluation(settings, settings.bct, () => settings.bde.Replace(LicenseStrings.azd, usage.bai.ToString()).Replace(LicenseStrings.azg, settings.bcc.ToString()).Replace(LicenseStrings.aze, remaining.ToString()));
			}
		}

		internal void nkFcNiI0lt()
		{
			if (FP6cM4LGdo != null)
			{
				FP6cM4LGdo.Dispose();
				FP6cM4LGdo = null;
			}
		}
	}
}

using System.Reflection;
using System.Threading;
using DdGnuRYf5vBXuLAvyd;
using Licensing;

namespace N6tHBsAkIN0Lh000tI
{
	/// <summary>
	/// The run-time lock: its timer fires once the minutes allowed for one run have passed and
	/// ends the evaluation.
	/// </summary>
	internal class LocalValidationTask
	{
		internal static LocalValidationTask bu5cDbMeaZ;

		internal kIjfagNaubOCouljEj mB3cdiOtZM;

		internal Timer OaEc6IAbIa;

		private readonly ApplicationLicenseProvider.LicenseSettings settings;

		private bool expired;

		/// <summary>
		/// The lock is set for the licensed assembly's check; one run of the process is what it
		/// limits, so the assembly itself is not needed after that.
		/// </summary>
		internal LocalValidationTask(ApplicationLicenseProvider.LicenseSettings settings, Assembly assembly)
		{
			this.settings = settings;
		}

		internal void ut1cI4uVVP(object state)
		{
			lock (this)
			{
				if (expired)
					return;
				expired = true;
			}
			bhqcaJ8FnQ();
			if (mB3cdiOtZM == null || mB3cdiOtZM.Expire(settings.bco))
				ApplicationLicenseProvider.ExpireEvaluation(settings, settings.bcz, () => settings.bdj.Replace(LicenseStrings.azo, settings.bci.ToString()).Replace(LicenseStrings.azf, "0"));
		}

		internal void bhqcaJ8FnQ()
		{
			if (OaEc6IAbIa != null)
			{
				OaEc6IAbIa.Dispose();
				OaEc6IAbIa = null;
			}
		}
	}
}

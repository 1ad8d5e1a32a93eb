using System.Threading;
using Licensing;

namespace N6tHBsAkIN0Lh000tI
{
	/// <summary>
	/// While the process runs without a licence, looks for one again every 30 seconds (a
	/// licence file may have been added) and stops once a check grants it.
	/// </summary>
	internal class PeriodicRefreshTask
	{
		internal static Timer rf7cG2ZQlJ;

		internal void DVpcAvaQOT(object state)
		{
			if (ApplicationLicenseProvider.RecheckLicense() && rf7cG2ZQlJ != null)
			{
				rf7cG2ZQlJ.Dispose();
				rf7cG2ZQlJ = null;
			}
		}
	}
}

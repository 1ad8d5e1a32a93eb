using System.ComponentModel;

namespace Licensing
{
	/// <summary>
	/// The licence object the provider hands out once a check grants it (and, while a check is
	/// already running, to a nested request).
	/// </summary>
	internal class PendingLicense : License
	{
		private ApplicationLicenseProvider provider;

		private string key;

		/// <summary>
		/// The licence settings a silent check read from licence data.
		/// </summary>
		internal ApplicationLicenseProvider.LicenseSettings esHceZsdiH;

		internal PendingLicense(ApplicationLicenseProvider provider, string key)
		{
			this.provider = provider;
			this.key = key;
		}

		public override string LicenseKey
		{
			get
			{
				return key;
			}
		}

		public override void Dispose()
		{
			provider = null;
		}
	}
}

/*
 * Exposes the licence state for one product by forwarding every property to the static
 * ProductLicense members. The product given to the constructor is used only by ValidateLicense, so
 * all adapters report the same state, whatever product they were made for.
 */
using Devart.Shell;

namespace Devart.SytaTor.Trial
{
	/// <summary>
	/// The licence state of one product (ILicenseInfo) over <see cref="ProductLicense"/>;
	/// ValidateLicense validates for that product.
	/// </summary>
	public class LicenseInfoAdapter : ILicenseInfo
	{
		private readonly IProductInfo productInfo;

		public LicenseInfoAdapter(IProductInfo productInfo)
		{
			this.productInfo = productInfo;
		}

		public string HardwareId
		{
			get
			{
				return ProductLicense.HardwareId;
			}
		}

		public bool Licensed
		{
			get
			{
				return ProductLicense.Licensed;
			}
		}

		public ILicenseOwner Owner
		{
			get
			{
				return ProductLicense.Owner;
			}
		}

		public bool EvaluationEnabled
		{
			get
			{
				return ProductLicense.EvaluationEnabled;
			}
		}

		public bool EvaluationExpired
		{
			get
			{
				return ProductLicense.EvaluationExpired;
			}
		}

		public int EvaluationDays
		{
			get
			{
				return ProductLicense.EvaluationDays;
			}
		}

		public int EvaluationCurrent
		{
			get
			{
				return ProductLicense.EvaluationCurrent;
			}
		}

		public int EvaluationDaysLeft
		{
			get
			{
				return ProductLicense.EvaluationDaysLeft;
			}
		}

		public void ValidateLicense(bool interactive = true)
		{
			// interactive defaults to true, so a caller that leaves it out asks for interactive
			// validation.
			ProductLicense.ValidateLicense(productInfo, interactive);
		}
	}
}

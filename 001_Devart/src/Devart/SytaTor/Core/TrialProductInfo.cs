using System.Drawing;
using System.Runtime.CompilerServices;
using Devart.Shell;

namespace Devart.SytaTor.Core
{
	/// <summary>
	/// The base of an evaluated product's info: the product library's ProductInfoService (names,
	/// version, edition site code, images) whose licence state (ILicenseInfo) goes to the licence
	/// info the product creates, once, through CreateLicenseInfo.
	/// </summary>
	internal abstract class TrialProductInfo : ProductInfoService, ILicenseInfo
	{
		private ILicenseInfo licenseInfo;

		/// <summary>
		/// The product's licence state, created on first use.
		/// </summary>
		protected ILicenseInfo LicenseInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (licenseInfo == null)
				{
					licenseInfo = CreateLicenseInfo();
				}
				return licenseInfo;
			}
		}

		/// <summary>
		/// The licence state this product reports; by default the trial layer's for this product.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual ILicenseInfo CreateLicenseInfo()
		{
			return new Devart.SytaTor.Trial.LicenseInfoAdapter(this);
		}

		/// <summary>
		/// The product's vector logo; none by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DevExpress.Utils.Svg.SvgImage GetLogo()
		{
			return null;
		}

		/// <summary>
		/// The image drawn for the given screen scale; by default the unscaled image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Image GetImage(ProductImage image, double dpiScaleX, double dpiScaleY)
		{
			return GetImage(image);
		}

		string ILicenseInfo.HardwareId
		{
			get { return LicenseInfo.HardwareId; }
		}

		bool ILicenseInfo.Licensed
		{
			get { return LicenseInfo.Licensed; }
		}

		ILicenseOwner ILicenseInfo.Owner
		{
			get { return LicenseInfo.Owner; }
		}

		bool ILicenseInfo.EvaluationEnabled
		{
			get { return LicenseInfo.EvaluationEnabled; }
		}

		bool ILicenseInfo.EvaluationExpired
		{
			get { return LicenseInfo.EvaluationExpired; }
		}

		int ILicenseInfo.EvaluationDays
		{
			get { return LicenseInfo.EvaluationDays; }
		}

		int ILicenseInfo.EvaluationCurrent
		{
			get { return LicenseInfo.EvaluationCurrent; }
		}

		int ILicenseInfo.EvaluationDaysLeft
		{
			get { return LicenseInfo.EvaluationDaysLeft; }
		}

		void ILicenseInfo.ValidateLicense(bool interactive)
		{
			LicenseInfo.ValidateLicense(interactive);
		}
	}
}

/*
 * Supplies product identity text, images and license facts to the shell. The constructor reads the
 * assembly's ProductInfoAttribute and resource strings once and composes the title, edition, build
 * and company strings into fields, while protected setters let subclasses fill the remaining text
 * fields. GetString maps each ProductInfoString key to one of those fields or to a value computed
 * at call time, with empty replacing null or unknown results. GetImage and the Icon property load
 * embedded resources on demand, and the license members forward to the static ProductLicense, so
 * this class holds no license state itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Devart.SytaTor.Trial;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace ShellProductInfo
{
	/// <summary>
	/// Implements both interfaces so one instance can describe the product and also be handed to
	/// ProductLicense.ValidateLicense as the subject being validated.
	/// </summary>
	internal class ProductInfoProvider : IProductInfo, ILicenseInfo
	{
		/// <summary>
		/// Filled from resources in the constructor; returned for the Product key and compared
		/// against a fixed set of names for LockedFeatureRestrictionCaption.
		/// </summary>
		protected string ProductFamily;

		protected string ProductRelease;

		/// <summary>
		/// Set to empty in the constructor and not reassigned anywhere in this class, so the
		/// FileExtensionFilter key yields an empty string.
		/// </summary>
		private string fileExtensionFilter;

		/// <summary>
		/// Stored with a fixed marker prefix by SetSupportLink; it feeds both the
		/// GettingStartedCaption key and the computed AboutMessage text.
		/// </summary>
		private string supportLink;

		private string purchaseUrl;

		/// <summary>
		/// Derived from purchaseUrl by SetPurchaseUrl and never set on its own, so the two always
		/// change together.
		/// </summary>
		private string purchaseLinkText;

		private string renewUrl;

		private string upgradeUrl;

		private string contactInfo;

		private string legalNotice;

		private string trialMessage;

		private string expiredMessage;

		private string lockedMessage;

		private string evaluationMessage;

		private string activationMessage;

		private string registrationMessage;

		private string licenseRestriction;

		private string upgradeMessage;

		private string configFolderName;

		/// <summary>
		/// Starts as the executing assembly's version and is replaced only through
		/// SetVersionNumber.
		/// </summary>
		private Version version;

		/// <summary>
		/// Lazy cache for the Icon property; stays null until first read and remains null while no
		/// matching resource exists.
		/// </summary>
		private Icon icon;

		private string productUrl;

		private string activationCode;

		private string licenseServer;

		private string lockedFeaturesRestrictionMessage;

		/// <summary>
		/// Holds CompanyName and ConfigFolderName joined by a space, and is returned for the
		/// CompanyName key.
		/// </summary>
		private string companyConfigName;

		private string editionText;

		private string productTitle;

		private string buildTypeText;

		private string companyTitle;

		private string largeLogoName;

		private string iconFileSuffix;

		private string smallLogoName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductInfoProvider()
		{
			// Logo names and the icon suffix are set first because GetImage and LoadIcon read them
			// later through their getters.
			this.SetLargeLogoName(ResourceStrings.GetString(62));
			this.SetIconFileSuffix(ResourceStrings.GetString(80));
			this.SetSmallLogoName(ResourceStrings.GetString(98));
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			// The as cast gives null when the attribute is absent, and the next line then throws
			// NullReferenceException, so the assembly must carry ProductInfoAttribute.
			ProductInfoAttribute productInfoAttribute = Attribute.GetCustomAttribute(executingAssembly, typeof(ProductInfoAttribute)) as ProductInfoAttribute;
			// The title is the product name alone when ProductYear is null or empty, otherwise
			// name, space and year, e.g. "Alpha" and "7" give "Alpha 7". The joined text passes
			// through string.Format with no arguments, so it must not contain format braces.
			this.SetProductTitle(string.IsNullOrEmpty(productInfoAttribute.ProductYear) ? productInfoAttribute.ProductName : string.Format(productInfoAttribute.ProductName + " " + productInfoAttribute.ProductYear, new object[0]));
			// Edition text is the title followed by the edition and then the prefix, each added
			// with a space only when non-empty: title "Alpha 7", edition "Pro", empty prefix gives
			// "Alpha 7 Pro".
			StringBuilder stringBuilder = new StringBuilder(this.GetProductTitle());
			if (!string.IsNullOrEmpty(productInfoAttribute.ProductEdition))
			{
				stringBuilder.Append(" ").Append(productInfoAttribute.ProductEdition);
			}
			if (!string.IsNullOrEmpty(productInfoAttribute.ProductPrefix))
			{
				stringBuilder.Append(" ").Append(productInfoAttribute.ProductPrefix);
			}
			this.SetEditionText(stringBuilder.ToString());
			// Setting Length to zero clears the builder so each of the composed strings starts
			// from nothing.
			stringBuilder.Length = 0;
			// Build-type text uses the attribute's BuildType string in place of the edition, e.g.
			// "Alpha 7" with BuildType "Beta" gives "Alpha 7 Beta".
			stringBuilder.Append(this.GetProductTitle());
			if (!string.IsNullOrEmpty(productInfoAttribute.BuildType))
			{
				stringBuilder.Append(" ").Append(productInfoAttribute.BuildType);
			}
			if (!string.IsNullOrEmpty(productInfoAttribute.ProductPrefix))
			{
				stringBuilder.Append(" ").Append(productInfoAttribute.ProductPrefix);
			}
			this.SetBuildTypeText(stringBuilder.ToString());
			stringBuilder.Length = 0;
			// Company title puts CompanyName and a space before the title; the separating space is
			// added even when CompanyName is empty.
			stringBuilder.Append(productInfoAttribute.CompanyName).Append(" ").Append(this.GetProductTitle());
			if (!string.IsNullOrEmpty(productInfoAttribute.BuildType))
			{
				stringBuilder.Append(" ").Append(productInfoAttribute.BuildType);
			}
			if (!string.IsNullOrEmpty(productInfoAttribute.ProductPrefix))
			{
				stringBuilder.Append(" ").Append(productInfoAttribute.ProductPrefix);
			}
			this.SetCompanyTitle(stringBuilder.ToString());
			stringBuilder.Length = 0;
			stringBuilder.Append(productInfoAttribute.CompanyName).Append(" ").Append(productInfoAttribute.ConfigFolderName);
			this.companyConfigName = stringBuilder.ToString();
			this.configFolderName = productInfoAttribute.ConfigFolderName;
			// Taken from the assembly name's version; SetVersionNumber can override it afterwards.
			this.version = executingAssembly.GetName().Version;
			this.fileExtensionFilter = string.Empty;
			this.ProductFamily = ResourceStrings.GetString(126);
			this.ProductRelease = ResourceStrings.GetString(146);
			// Only the purchase URL is set here; support, renew, upgrade and message fields stay
			// null until a subclass calls their setters, and GetString turns those nulls into
			// empty strings.
			this.SetPurchaseUrl(ResourceStrings.GetString(156));
		}

		/// <summary>
		/// Scans embedded resource names in manifest order and returns an Icon built from the first
		/// whose name ends with iconFileSuffix, ignoring case, or null when none matches. It reads
		/// the assembly that contains this class, unlike LoadImage, which uses the runtime type's
		/// assembly. A null suffix makes EndsWith throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Icon LoadIcon()
		{
			string[] manifestResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
			foreach (string text in manifestResourceNames)
			{
				if (text.EndsWith(this.GetIconFileSuffix(), StringComparison.InvariantCultureIgnoreCase))
				{
					Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(text);
					if (manifestResourceStream != null)
					{
						return new Icon(manifestResourceStream);
					}
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetEditionText()
		{
			return this.editionText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetEditionText(string e)
		{
			this.editionText = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetProductTitle()
		{
			return this.productTitle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetProductTitle(string e)
		{
			this.productTitle = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetBuildTypeText()
		{
			return this.buildTypeText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetBuildTypeText(string e)
		{
			this.buildTypeText = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetCompanyTitle()
		{
			return this.companyTitle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCompanyTitle(string e)
		{
			this.companyTitle = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetLargeLogoName()
		{
			return this.largeLogoName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetLargeLogoName(string e)
		{
			this.largeLogoName = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetIconFileSuffix()
		{
			return this.iconFileSuffix;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetIconFileSuffix(string e)
		{
			this.iconFileSuffix = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetSmallLogoName()
		{
			return this.smallLogoName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetSmallLogoName(string e)
		{
			this.smallLogoName = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetVersionNumber(Version e)
		{
			this.version = e;
		}

		/// <summary>
		/// Prefixing is idempotent: a value already starting with the fixed marker is stored
		/// unchanged, otherwise the marker is prepended, so passing a stored value back in never
		/// doubles it. A null argument throws from StartsWith.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetSupportLink(string e)
		{
			if (e.StartsWith("Â "))
			{
				this.supportLink = e;
				return;
			}
			this.supportLink = "Â " + e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetPurchaseUrl(string e)
		{
			this.purchaseUrl = e;
			this.purchaseLinkText = "Â» " + e;
		}

		/// <summary>
		/// Applies the same marker rule as SetSupportLink.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetRenewUrl(string e)
		{
			if (e.StartsWith("Â "))
			{
				this.renewUrl = e;
				return;
			}
			this.renewUrl = "Â " + e;
		}

		/// <summary>
		/// Applies the same marker rule as SetSupportLink.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetUpgradeUrl(string e)
		{
			if (e.StartsWith("Â "))
			{
				this.upgradeUrl = e;
				return;
			}
			this.upgradeUrl = "Â " + e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetContactInfo(string e)
		{
			this.contactInfo = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetLegalNotice(string e)
		{
			this.legalNotice = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetTrialMessage(string e)
		{
			this.trialMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetExpiredMessage(string e)
		{
			this.expiredMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetLockedMessage(string e)
		{
			this.lockedMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetEvaluationMessage(string e)
		{
			this.evaluationMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetActivationMessage(string e)
		{
			this.activationMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetRegistrationMessage(string e)
		{
			this.registrationMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetUpgradeMessage(string e)
		{
			this.upgradeMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetProductUrl(string e)
		{
			this.productUrl = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetActivationCode(string e)
		{
			this.activationCode = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetLicenseServer(string e)
		{
			this.licenseServer = e;
		}

		/// <summary>
		/// Forwards to SetLockedFeaturesRestrictionMessage, so both setters write the same field
		/// and the last call wins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete("Use SetLockedFeaturesRestrictionMessage")]
		protected void SetLockedFeatureMessageLegacy(string e)
		{
			this.SetLockedFeaturesRestrictionMessage(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetLockedFeaturesRestrictionMessage(string e)
		{
			this.lockedFeaturesRestrictionMessage = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetLicenseRestriction(string e)
		{
			this.licenseRestriction = e;
		}

		/// <summary>
		/// Lookup table from key to text; keys with no case fall through to an empty string.
		/// Several key names differ from the field they return, e.g. GettingStartedMessage yields
		/// purchaseUrl, so follow this switch rather than the names when wiring text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ResolveString(ProductInfoString e)
		{
			switch (e)
			{
			case ProductInfoString.ProductEdition:
				return ResourceStrings.GetString(232);
			case ProductInfoString.BuildType:
				return ResourceStrings.GetString(248);
			// Trademark and ProductFullName both return the composed edition text.
			case ProductInfoString.Trademark:
				return this.GetEditionText();
			case ProductInfoString.Copyright:
				// The year is read at call time and formatted with the shell's locale, so
				// ServiceManager.Shell must already be available when this key is requested.
				return string.Format(ServiceManager.Shell.LocaleInfo, StringsRes.DevartCopyrightFormat, new object[]
				{
					DateTime.Now.Year.ToString()
				});
			case ProductInfoString.ProductName:
				return this.GetProductTitle();
			case ProductInfoString.ProductFullName:
				return this.GetEditionText();
			case ProductInfoString.Edition:
				return this.GetBuildTypeText();
			case ProductInfoString.ProductPrefix:
				return this.GetCompanyTitle();
			case ProductInfoString.Product:
				return this.ProductFamily;
			case ProductInfoString.Description:
				return this.ProductRelease;
			case ProductInfoString.GettingStartedCaption:
				return this.supportLink;
			case ProductInfoString.GettingStartedMessage:
				return this.purchaseUrl;
			case ProductInfoString.GettingStartedFootnote:
				return this.purchaseLinkText;
			case ProductInfoString.GettingStartedCaption1:
				return this.renewUrl;
			case ProductInfoString.GettingStartedCaption2:
				return this.upgradeUrl;
			case ProductInfoString.GettingStartedMessage1:
				return this.contactInfo;
			case ProductInfoString.GettingStartedMessage2:
				return this.legalNotice;
			case ProductInfoString.GettingStartedButton1:
				return this.trialMessage;
			case ProductInfoString.GettingStartedButton2:
				return this.expiredMessage;
			case ProductInfoString.GettingStartedButton3:
				return this.evaluationMessage;
			case ProductInfoString.GettingStartedSectionLabel2:
				return this.activationMessage;
			case ProductInfoString.GettingStartedSectionLabel1:
				return this.registrationMessage;
			case ProductInfoString.GettingStartedSectionLabel3:
				return this.lockedMessage;
			case ProductInfoString.GettingStartedUrl:
				return this.upgradeMessage;
			case ProductInfoString.ConfigFolderName:
				return this.configFolderName;
			case ProductInfoString.GettingStartedSectionLabel4:
				return this.productUrl;
			case ProductInfoString.CompanyName:
				return this.companyConfigName;
			case ProductInfoString.AboutMessage:
				// Appends a resource string to supportLink, then removes every occurrence of a
				// second resource string from the result; a null supportLink contributes nothing
				// to the concatenation.
				return (this.supportLink + ResourceStrings.GetString(280)).Replace(ResourceStrings.GetString(328), string.Empty);
			case ProductInfoString.LockedFeatureRestrictionCaption:
			{
				// The comparison is exact and case-sensitive: ProductFamily is returned only when
				// it equals one of the four fixed names, otherwise the first of those names is
				// used.
				string text = this.ProductFamily;
				if (!(text == "sytaTor SQL Complete") && !(text == "sytaTor SQL Change Automation") && !(text == "sytaTor SQL Tools") && !(text == "SQL Complete"))
				{
					return "sytaTor SQL Complete";
				}
				return this.ProductFamily;
			}
			case ProductInfoString.Website:
				return this.activationCode;
			case ProductInfoString.WebService:
				return this.licenseServer;
			case ProductInfoString.FileExtensionFilterName:
				return this.lockedFeaturesRestrictionMessage;
			case ProductInfoString.FileExtensionFilter:
				return this.fileExtensionFilter;
			case ProductInfoString.FileExtension:
				return this.licenseRestriction;
			case ProductInfoString.ConnectionMessage:
				return ResourceStrings.GetString(426);
			case ProductInfoString.SettingsFileName:
				// Computed on each request from the assembly location rather than cached.
				return this.GetSettingsFilePath();
			case ProductInfoString.ConnectingMessage:
				// A null trialMessage concatenates as empty, leaving only the resource suffix.
				return this.trialMessage + ResourceStrings.GetString(520);
			}
			return string.Empty;
		}

		/// <summary>
		/// Always reports Professional; the attribute's BuildType string affects only the composed
		/// texts, not this value.
		/// </summary>
		public BuildType BuildType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return BuildType.Professional;
			}
		}

		public Icon Icon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// When LoadIcon finds nothing the cache stays null, so the next read scans the
				// resources again.
				if (this.icon == null)
				{
					this.icon = this.LoadIcon();
				}
				return this.icon;
			}
		}

		public Version Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.version;
			}
		}

		/// <summary>
		/// Returns null for a null or empty name without touching resources; otherwise resolves the
		/// bitmap from the runtime type's assembly, so a subclass in another assembly reads its own
		/// resources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Image LoadImage(string e)
		{
			if (string.IsNullOrEmpty(e))
			{
				return null;
			}
			return MiscUtils.GetBitmap(base.GetType().Assembly, e);
		}

		/// <summary>
		/// Only the splash and getting-started logos are provided; every other ProductImage value
		/// yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Image GetImage(ProductImage e)
		{
			switch (e)
			{
			case ProductImage.SplashLogo:
				return this.LoadImage(this.GetLargeLogoName());
			case ProductImage.GettingStartedLogo:
				return this.LoadImage(this.GetSmallLogoName());
			default:
				return null;
			}
		}

		/// <summary>
		/// Public entry for text lookups that never returns null, since null results from
		/// ResolveString become empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetString(ProductInfoString e)
		{
			return this.ResolveString(e) ?? string.Empty;
		}

		/// <summary>
		/// Enterprise and Academic map to resource text and every other build type to empty; when o
		/// is true and the text is non-empty a leading space is added so it can follow a title
		/// directly, e.g. Enterprise with o true gives a space plus its resource text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatBuildType(BuildType e, bool o)
		{
			string text = string.Empty;
			switch (e)
			{
			case BuildType.Enterprise:
				text = ResourceStrings.GetString(586);
				break;
			case BuildType.Academic:
				text = ResourceStrings.GetString(600);
				break;
			}
			if (o && text.Length > 0)
			{
				text = " " + text;
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatBuildSuffix(bool e)
		{
			string text = string.Empty;
			if (e && text.Length > 0)
			{
				text += ResourceStrings.GetString(612);
			}
			return text;
		}

		/// <summary>
		/// This and the following license members read the static ProductLicense on each access, so
		/// they reflect its state at read time rather than a snapshot.
		/// </summary>
		public string HardwareId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.HardwareId;
			}
		}

		public int EvaluationCurrent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.EvaluationCurrent;
			}
		}

		public int EvaluationDaysLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.EvaluationDaysLeft;
			}
		}

		public int EvaluationDays
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.EvaluationDays;
			}
		}

		public bool EvaluationEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.EvaluationEnabled;
			}
		}

		public bool EvaluationExpired
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.EvaluationExpired;
			}
		}

		public ILicenseOwner Owner
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.Owner;
			}
		}

		public bool Licensed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ProductLicense.Licensed;
			}
		}

		/// <summary>
		/// Passes this instance as the product being validated and forwards the flag unchanged,
		/// defaulting to true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ValidateLicense(bool e = true)
		{
			ProductLicense.ValidateLicense(this, e);
		}

		/// <summary>
		/// Builds the path beside the runtime type's assembly from its file name without extension,
		/// e.g. folder/Tool.dll gives folder/Tool.settings.xml.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetSettingsFilePath()
		{
			string text = Path.GetFileNameWithoutExtension(base.GetType().Assembly.Location);
			text += ".settings.xml";
			return Path.Combine(Path.GetDirectoryName(base.GetType().Assembly.Location), text);
		}
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// The strings IProductInfo.GetString gives; GetString("Name") reaches them by name.
	/// </summary>
	public enum ProductInfoString
	{
		ProductName,
		ProductFullName,
		ProductAppInternalName,
		ProductUID,
		ProductPrefix,
		ProductEdition,
		/// <summary>
		/// The site code of the product's edition ("Ent", "Pro", "Exp", ...).
		/// </summary>
		ProductEditionSite,
		SiteCode,
		Product,
		Edition,
		BuildType,
		Description,
		Trademark,
		Copyright,
		CompanyName,
		Publisher,
		ConfigFolderName,
		SettingsFileName,
		Site,
		Website,
		WebService,
		AboutMessage,
		ConnectionMessage,
		ConnectingMessage,
		LockedFeatureRestrictionCaption,
		FileExtension,
		FileExtensionFilter,
		FileExtensionFilterName,
		GettingStartedCaption,
		GettingStartedCaption1,
		GettingStartedCaption2,
		GettingStartedMessage,
		GettingStartedMessage1,
		GettingStartedMessage2,
		GettingStartedFootnote,
		GettingStartedButton1,
		GettingStartedButton2,
		GettingStartedButton3,
		GettingStartedSectionLabel1,
		GettingStartedSectionLabel2,
		GettingStartedSectionLabel3,
		GettingStartedSectionLabel4,
		GettingStartedUrl
	}
}

/*
 * Defines the Profiles option page of the CodeAnalysis category; its only code hands the base page
 * the IoC container looked up for the SQL provider id.
 */
namespace XoMm
{
	using Devart.SytaTor;
	using Devart.SytaTor.CodeAnalysis.OptionsProfileDialog;
	using Devart.Shell;

	[CodeAnalysisOptionPageCategory]
	[OptionPageAttribute(Id = "CodeAnalysisGeneralPage", Name = "Profiles", Resource = typeof(GlossaryRes), Category = "CodeAnalysis")]
	internal class CodeAnalysisProfilesOptionPage : CodeAnalysisProfilePage
	{
		public CodeAnalysisProfilesOptionPage() : base(ServiceManager.GetContainer(Constants.SqlProviderId))
		{
		}
	}
}

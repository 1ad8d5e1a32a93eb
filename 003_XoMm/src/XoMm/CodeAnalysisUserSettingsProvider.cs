/*
 * Declares a user settings provider for code analysis profiles through attributes alone, shown
 * under Options at order 90 and tied to the CodeAnalysis feature; its constructor does nothing.
 */
namespace XoMm
{
	using Devart.SytaTor;
	using Devart.Shell;
	using Devart.Shell.Common;

	[OptionsUserSettingsCategory]
	[UserSettingsOptionAttribute("CodeAnalysisProfiles", Category = "Options", Name = "UserSettings_CodeAnalysisCaption", Description = "UserSettings_CodeAnalysisProfilesDescription", Order = 90, Resource = typeof(CodeAnalysisSR))]
	[UserSettingsProviderAttribute(Feature = "CodeAnalysis")]
	internal class CodeAnalysisUserSettingsProvider : UserSettingsProvider
	{
		public CodeAnalysisUserSettingsProvider()
		{
		}
	}
}

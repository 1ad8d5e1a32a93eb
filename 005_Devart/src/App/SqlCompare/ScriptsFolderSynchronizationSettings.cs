/*
 * Declares an empty user settings provider. Only its attributes add a scripts folder
 * synchronization entry to the Options category, with caption and description from CompareSR, tied
 * to the ComparerScriptsFolder feature.
 */
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.SqlServer;

namespace App.SqlCompare
{
	[OptionsUserSettingsCategory]
	[UserSettingsOption("ScriptsFolderSynchronization", Category = "Options", Name = "UserSettings_ScriptsFolderStructureCaption", Description = "UserSettings_ScriptsFolderStructureDescription", Order = 10, Resource = typeof(CompareSR))]
	[UserSettingsProvider(Feature = "ComparerScriptsFolder")]
	internal class ScriptsFolderSynchronizationSettings : UserSettingsProvider
	{
	}
}

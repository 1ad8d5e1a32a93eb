/*
 * Supplies the fixed English captions of the additional-scripts page of the database
 * synchronization wizard: the group box titles and the check box captions for the scripts run
 * before and after synchronization.
 */
namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Captions of the comparison wizards' pages.
	/// </summary>
	public static class CompareRes
	{
		public static string DatabaseSynchronizationAdditionalScriptsPage_gbAfter_Text { get { return "Scripts to execute after:"; } }
		public static string DatabaseSynchronizationAdditionalScriptsPage_gbBefore_Text { get { return "Scripts to execute before:"; } }
		/// <summary>
		/// The two properties of each Before/After pair return the same text; only the two group
		/// box titles differ between the sides.
		/// </summary>
		public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptAfter_Properties_Caption { get { return "Use embedded script:"; } }
		public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptBefore_Properties_Caption { get { return "Use embedded script:"; } }
		public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptAfter_Properties_Caption { get { return "Use external script:"; } }
		public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptBefore_Properties_Caption { get { return "Use external script:"; } }
		public static string DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseAfter_Properties_Caption { get { return "Include Use"; } }
		public static string DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseBefore_Properties_Caption { get { return "Include Use"; } }
	}
}

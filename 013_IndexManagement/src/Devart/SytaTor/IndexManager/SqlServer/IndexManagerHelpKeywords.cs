namespace Devart.SytaTor.IndexManager.SqlServer
{
	/// <summary>
	/// The help keywords of the Index Manager's pages (the keys HelpKeywordRegistry registers).
	/// </summary>
	internal static class IndexManagerHelpKeywords
	{
		public static string GeneralOptions
		{
			get { return IndexManagement.HelpKeywordRegistry.OptionsFormKey; }
		}
	}
}

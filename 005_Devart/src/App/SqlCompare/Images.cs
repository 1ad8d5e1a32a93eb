namespace App.SqlCompare
{
	/// <summary>
	/// The ids of the images the compare pages show on their tool bars.
	/// </summary>
	internal static class Images
	{
		public const int ToolBarRefresh = 5101;

		public const int ResetDefault = 5102;

		public const int DbWizardUnmapObjects = 5103;
	}
}

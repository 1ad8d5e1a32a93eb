namespace Devart.SytaTor
{
	/// <summary>
	/// Help topics of the compare dialogs.
	/// </summary>
	internal static class HelpKeywords
	{
		public const string MappingOwnersForm = "MappingOwnersForm";
	}
}

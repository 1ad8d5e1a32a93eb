namespace Devart.SytaTor
{
	/// <summary>
	/// Captions of the product's advanced options.
	/// </summary>
	public static class UIRes
	{
		public static string AdvancedOptions_EncloseIdentifiersInSquareBrackets { get { return "Enclose identifiers in square brackets"; } }
	}
}

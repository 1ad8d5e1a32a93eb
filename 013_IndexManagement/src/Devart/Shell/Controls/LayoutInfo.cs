namespace Devart.Shell.Controls
{
	/// <summary>
	/// What a SizeableDialog keeps of its layout between openings.
	/// </summary>
	internal enum LayoutInfo
	{
		None,
		/// <summary>
		/// The size the user gave the dialog is used again the next time it opens (in this run).
		/// </summary>
		AutoSaveSize
	}
}

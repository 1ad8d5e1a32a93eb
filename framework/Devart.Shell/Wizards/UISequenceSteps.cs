namespace Devart.Shell.Wizards
{
	/// <summary>
	/// The place of a page in the sequence of a wizard (as its usage is counted).
	/// </summary>
	public enum UISequenceSteps
	{
		None,
		InitPage,
		Page_2,
		Page_3,
		Page_4,
		Page_5,
		Page_6,
		Last,

		/// <summary>
		/// The page offers Back (combined with Execute as flags).
		/// </summary>
		Back = 0x100,

		/// <summary>
		/// The page offers Execute.
		/// </summary>
		Execute = 0x200
	}
}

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
		Last
	}
}

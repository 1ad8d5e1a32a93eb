namespace Devart.Shell
{
	/// <summary>
	/// The scroll bars a text editor shows (the values of System.Windows.Forms.ScrollBars).
	/// </summary>
	public enum ScrollBars
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		Both = 3
	}
}

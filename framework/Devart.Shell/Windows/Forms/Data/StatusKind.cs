namespace Devart.Windows.Forms.Data
{
	/// <summary>
	/// The kind of a status message.
	/// </summary>
	public enum StatusKind
	{
		Information
	}
}

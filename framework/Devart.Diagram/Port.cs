namespace Devart.Diagram
{
	/// <summary>
	/// Where on its holder a link or comment is attached.
	/// </summary>
	public class Port
	{
		public PortAlignStyle Align { get; set; }
	}
}

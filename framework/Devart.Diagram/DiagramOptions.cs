namespace Devart.Diagram
{
	/// <summary>
	/// The diagram's view, page and print options.
	/// </summary>
	public class DiagramOptions
	{
		public DiagramOptions()
		{
			ViewOptions = new ViewOptions();
			PageOptions = new PageOptions();
			PrintOptions = new PrintOptions();
		}

		public ViewOptions ViewOptions { get; private set; }

		public PageOptions PageOptions { get; set; }

		public PrintOptions PrintOptions { get; set; }
	}
}

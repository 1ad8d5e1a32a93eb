namespace Devart.Diagram
{
	/// <summary>
	/// The view side of the diagram: options, colours, the drawing service and added view services.
	/// </summary>
	public class ViewService : ServiceProviderBase
	{
		public ViewService(Diagram diagram)
		{
			Options = diagram.Options;
			Palette = new Palette();
			DrawService = new DrawService(diagram);
		}

		public DiagramOptions Options { get; private set; }

		public Palette Palette { get; private set; }

		public DrawService DrawService { get; private set; }
	}
}

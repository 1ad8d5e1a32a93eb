namespace Devart.SytaTor.Diagram
{
	/// <summary>
	/// The commands diagrams share.
	/// </summary>
	internal class DiagramCommandHandlers
	{
		/// <summary>
		/// Prints the diagram (after the printer dialog).
		/// </summary>
		public static void Print(Devart.Diagram.Diagram diagram)
		{
			if (diagram != null)
				diagram.PrintService.Print();
		}
	}
}

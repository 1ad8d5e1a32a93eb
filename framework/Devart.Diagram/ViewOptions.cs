namespace Devart.Diagram
{
	/// <summary>
	/// How the diagram is shown and handled.
	/// </summary>
	public class ViewOptions
	{
		public ViewOptions()
		{
			WheelScale = true;
			EnableGridSnap = true;
			EnableShadows = true;
		}

		/// <summary>
		/// Whether the mouse wheel zooms (else it scrolls; Ctrl+wheel always zooms).
		/// </summary>
		public bool WheelScale { get; set; }

		public bool EnableGridSnap { get; set; }

		public bool EnableShadows { get; set; }
	}
}

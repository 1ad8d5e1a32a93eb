using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// The colours and pens the diagram draws with.
	/// </summary>
	public class Palette
	{
		public Palette()
		{
			BackColor = Color.White;
			ForeColor = Color.Black;
			ButtonFaceColor = SystemColors.Control;
			FocusPen = new Pen(Color.Black);
			BackgroundFocusPen = new Pen(Color.White);
		}

		public Color BackColor { get; set; }

		public Color ForeColor { get; set; }

		public Color ButtonFaceColor { get; set; }

		/// <summary>
		/// The pen of the selected element's frame.
		/// </summary>
		public Pen FocusPen { get; private set; }

		/// <summary>
		/// The pen drawn under the focus frame.
		/// </summary>
		public Pen BackgroundFocusPen { get; private set; }
	}
}

using System.Drawing;

namespace Devart.Shell.Common
{
	/// <summary>
	/// A display item of the text editor (a kind of token) and its colours.
	/// </summary>
	public class ColoredElement
	{
		public ColoredElement(string name, Color foreColor, Color backColor)
		{
			Name = name;
			ForeColor = foreColor;
			BackColor = backColor;
		}

		public string Name { get; private set; }

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }
	}
}

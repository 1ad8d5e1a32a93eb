using System.Drawing;

namespace Devart.Shell.Common
{
	/// <summary>
	/// A display item of the text editor with its font style and the settings the user may change.
	/// </summary>
	public class TextElement : ColoredElement
	{
		public TextElement(string name, Color foreColor, Color backColor, FontStyle fontStyle, ControlType enabledControls)
			: base(name, foreColor, backColor)
		{
			FontStyle = fontStyle;
			EnabledControls = enabledControls;
		}

		public FontStyle FontStyle { get; set; }

		public ControlType EnabledControls { get; set; }
	}
}

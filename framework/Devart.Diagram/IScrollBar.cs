using System.Windows.Forms;

namespace Devart.Diagram
{
	/// <summary>
	/// A scroll bar the diagram control can use.
	/// </summary>
	public interface IScrollBar
	{
		Control Control { get; }

		event ScrollEventHandler Scroll;

		int Minimum { set; }

		int Maximum { set; }

		int Value { set; }

		int LargeChange { set; }

		bool Enabled { get; set; }
	}
}

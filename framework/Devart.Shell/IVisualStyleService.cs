using System.Drawing;

namespace Devart.Shell
{
	/// <summary>
	/// The visual style of the GUI host (ServiceManager.VisualStyle); the command-line host has none.
	/// </summary>
	public interface IVisualStyleService
	{
		Color GetColor(SkinColors color);

		/// <summary>
		/// Whether the current style is a dark one.
		/// </summary>
		bool IsDark { get; }
	
		/// <summary>
		/// Raised after the user chose another visual style.
		/// </summary>
		event System.EventHandler StyleChanged;
}
}

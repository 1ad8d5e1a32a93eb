namespace Devart.Shell.Core.Interfaces.PropertyBrowser
{
	/// <summary>
	/// A window whose current objects the property browser shows.
	/// </summary>
	public interface IPropertyBrowserItemsSource
	{
		/// <summary>
		/// The object (or objects) the window has selected; null when none.
		/// </summary>
		object SelectedObjects { get; }
	}
}

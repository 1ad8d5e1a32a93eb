namespace Devart.SytaTor.Resources
{
	/// <summary>
	/// The product's shared images, as XAML text (XamlImage loads them).
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// The banner the tool windows show beside their tabs: a neutral placeholder of the
		/// banner's size (the maker's artwork is not part of these sources).
		/// </summary>
		public static string Devart
		{
			get { return "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"150\" Height=\"25\" />"; }
		}
	}
}

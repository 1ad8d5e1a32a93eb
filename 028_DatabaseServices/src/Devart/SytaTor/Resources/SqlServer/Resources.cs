namespace Devart.SytaTor.Resources.SqlServer
{
	/// <summary>
	/// The images of the unit test support, as XAML.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// The header image of the install wizard: a plain square in the product's blue.
		/// </summary>
		public static string InstallFramework
		{
			get { return "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"48\" Height=\"48\" Background=\"#FF2B6CB0\" />"; }
		}
	}
}

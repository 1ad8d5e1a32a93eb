namespace Devart.Shell
{
	/// <summary>
	/// The environment the shell runs in (IShellService.IdeType): no IDE (the command-line host),
	/// the product's own window, or an add-in inside Visual Studio.
	/// </summary>
	public enum IdeType
	{
		None,
		Standalone,
		VisualStudio,
		/// <summary>
		/// Hosted in Visual Studio 2010 to 2015.
		/// </summary>
		VS2010To2015,
		/// <summary>
		/// Hosted in Visual Studio 2017 or later.
		/// </summary>
		VS2017OrLater,
		/// <summary>
		/// The name some modules use for VisualStudio.
		/// </summary>
		Visualstudio = VisualStudio,
		/// <summary>
		/// The name some modules use for VisualStudio: the shell integrated into Visual Studio.
		/// </summary>
		VS2008Integrated = VisualStudio,
		/// <summary>
		/// The name some modules use for Standalone: the product's own window.
		/// </summary>
		Visual = Standalone,
		Stand_Alone = Standalone,
		VSExtension = VisualStudio
	}
}

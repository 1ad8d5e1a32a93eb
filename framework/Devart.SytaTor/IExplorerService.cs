namespace Devart.SytaTor
{
	/// <summary>
	/// The Database Explorer: the connection the user works with (the one selected in it).
	/// </summary>
	public interface IExplorerService
	{
		/// <summary>
		/// The selected connection; null when none is selected.
		/// </summary>
		IDataConnection CurrentConnection { get; }

		/// <summary>
		/// The explorer's window; null when the host shows none.
		/// </summary>
		Devart.Shell.IToolWindow Window { get; }

		/// <summary>
		/// The explorer's tree; null while the explorer shows none.
		/// </summary>
		Devart.Shell.UI.Interfaces.IHierarchyWindow HierarchyWindow { get; }
	}
}

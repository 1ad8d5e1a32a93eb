using Devart.SytaTor;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// Stands in for the Database Explorer, which is not part of these sources: its current
	/// connection is the one the test sets.
	/// </summary>
	internal sealed class ExplorerStandIn : IExplorerService
	{
		public static IDataConnection Current;

		public IDataConnection CurrentConnection
		{
			get { return Current; }
		}

		/// <summary>
		/// The stand-in shows no window.
		/// </summary>
		public Devart.Shell.IToolWindow Window
		{
			get { return null; }
		}

		/// <summary>
		/// The stand-in shows no tree.
		/// </summary>
		public Devart.Shell.UI.Interfaces.IHierarchyWindow HierarchyWindow
		{
			get { return null; }
		}
	}
}

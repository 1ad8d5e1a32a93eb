using System.Collections.Generic;

namespace Devart.SytaTor.UI.Interfaces
{
	/// <summary>
	/// What a destination control offers to choose from: the connections, and the one chosen.
	/// </summary>
	public interface IConnectionDestinationPresenter
	{
		IDataConnectionSupport ConnectionSupport { get; set; }

		/// <summary>
		/// Raised when ConnectionSupport is set to another connection (the control shows it).
		/// </summary>
		event System.EventHandler ConnectionSupportChanged;

		/// <summary>
		/// The connections to choose from (the chosen one among them).
		/// </summary>
		IList<IDataConnectionSupport> GetConnections();
	}
}

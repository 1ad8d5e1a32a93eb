using System.ComponentModel;

namespace Devart.Shell
{
	/// <summary>
	/// Where the events of asynchronous operations are raised: the user interface thread of the
	/// GUI host, the calling thread in the command-line host.
	/// </summary>
	public interface IAsyncOperationsService
	{
		ISynchronizeInvoke Target { get; }
	}
}

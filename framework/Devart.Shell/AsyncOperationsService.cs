/*
 * Holds the ISynchronizeInvoke target for async operations. When none is given, it uses a new
 * CallerSynchronizeInvoke.
 */
using System.ComponentModel;

namespace Devart.Shell
{
	public class AsyncOperationsService : IAsyncOperationsService
	{
		public AsyncOperationsService(ISynchronizeInvoke target)
		{
			Target = target ?? new CallerSynchronizeInvoke();
		}

		public ISynchronizeInvoke Target { get; private set; }
	}
}

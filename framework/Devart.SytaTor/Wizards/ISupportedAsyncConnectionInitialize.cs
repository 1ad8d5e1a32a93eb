using System;
using System.Threading;
using System.Threading.Tasks;

namespace Devart.SytaTor.Wizards
{
	/// <summary>
	/// A wizard step whose connection is chosen asynchronously: the handlers of
	/// SelectConnectionActionAsync choose it, and may be cancelled with the token.
	/// </summary>
	public interface ISupportedAsyncConnectionInitialize
	{
		event Func<CancellationToken, Task> SelectConnectionActionAsync;
	}
}

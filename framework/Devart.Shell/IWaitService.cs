namespace Devart.Shell
{
	/// <summary>
	/// Shows that the host is busy (ServiceManager.Wait): the wait cursor from Start to Stop.
	/// </summary>
	public interface IWaitService
	{
		void Start();

		void Stop();
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// A service that runs while IsRunning is set (the command-line launcher's "Autotest" hook).
	/// </summary>
	public interface IRunnable
	{
		bool IsRunning { get; set; }
	}
}

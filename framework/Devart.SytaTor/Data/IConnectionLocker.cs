namespace Devart.SytaTor.Data
{
	/// <summary>
	/// Sets a session state on a connection while it is locked (LockConnectionContext.AddLocker
	/// names it) and restores it when the connection is unlocked.
	/// </summary>
	public interface IConnectionLocker
	{
		void Lock(IDbConnectionExtension connection);

		void Unlock(IDbConnectionExtension connection);
	}
}

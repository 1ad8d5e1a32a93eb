namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Gives the way a synchronization result of a type is opened (registered where the shell
	/// opens such results: inside Visual Studio).
	/// </summary>
	public interface ISynchronizationFileOpenFactory
	{
		/// <exception cref="System.NotSupportedException">The type has no strategy.</exception>
		ISynchronizationFileOpenStrategy CreateFileOpenStrategy(SynchronizeType type);
	}
}

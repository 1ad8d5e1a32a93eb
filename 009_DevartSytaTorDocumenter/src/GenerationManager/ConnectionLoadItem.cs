using Devart.Shell;

namespace Devart.SytaTor.Documenter.GenerationManager
{
	/// <summary>
	/// A connection to load and the progress of its loading.
	/// </summary>
	internal class ConnectionLoadItem
	{
		public ConnectionLoadItem(IDataConnection connection, IProgress progress)
		{
			Connection = connection;
			Progress = progress;
		}

		public IDataConnection Connection { get; private set; }

		public IProgress Progress { get; private set; }
	}
}

using Devart.Shell;

namespace Devart.SytaTor.FindInvalidObjects.Interfaces
{
	/// <summary>
	/// Runs the Find Invalid Objects operation over the databases of the parameters.
	/// </summary>
	public interface IFindInvalidObjectStrategy
	{
		/// <summary>
		/// Searches every database of the parameters and posts what it finds to the progress.
		/// </summary>
		/// <param name="container">The provider's container.</param>
		/// <param name="progress">Receives the steps, the percentage and the objects found.</param>
		/// <param name="parameters">The connection, databases and object types.</param>
		/// <param name="cache">Keeps the source texts of the objects found.</param>
		void Find(IIocContainer container, IFindInvalidObjectProgress progress, FindInvalidObjectParameters parameters, TextCache cache);
	}
}

namespace Devart.SytaTor.FindInvalidObjects.Interfaces
{
	/// <summary>
	/// Provides an algorithm for reporting progress to an external user interface.
	/// </summary>
	public interface IInvalidObjectsSearcher
	{
		/// <summary>
		/// Finds invalid objects and reports progress.
		/// </summary>
		/// <param name="databaseName">Invalid objects will be searched in the specified database.</param>
		/// <param name="parameters">Information about object types to be checked for invalidity.</param>
		/// <param name="progress">Interface for receiving refreshed information about the current operation.</param>
		/// <param name="objectsTextCache">Source texts of the objects found.</param>
		void Search(string databaseName, FindInvalidObjectParameters parameters, IFindInvalidObjectProgress progress, TextCache objectsTextCache);
	}
}

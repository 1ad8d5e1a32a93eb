using Devart.Shell;
using Devart.SytaTor.FindInvalidObjects.Models;

namespace Devart.SytaTor.FindInvalidObjects.Interfaces
{
	/// <summary>
	/// The progress of the Find Invalid Objects operation, which also receives each object found.
	/// </summary>
	public interface IFindInvalidObjectProgress : IProgress
	{
		/// <summary>
		/// Posts an object found by a searcher.
		/// </summary>
		/// <param name="step">The searcher's name.</param>
		/// <param name="invalidObject">The object found.</param>
		void SetMessage(string step, InvalidObjectModel invalidObject);
	}
}

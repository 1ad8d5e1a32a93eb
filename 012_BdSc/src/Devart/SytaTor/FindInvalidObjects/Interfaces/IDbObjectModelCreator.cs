using System.Collections.Specialized;

namespace Devart.SytaTor.FindInvalidObjects.Interfaces
{
	/// <summary>
	/// Makes the model of an object found, to navigate to it.
	/// </summary>
	public interface IDbObjectModelCreator
	{
		/// <param name="nameParts">The name's parts ("database", "schema", "object").</param>
		/// <param name="type">The full type name, e.g. "View".</param>
		IDbObjectModel GetDbObjectModel(NameValueCollection nameParts, string type);
	}
}

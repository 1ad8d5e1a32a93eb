using System.Threading.Tasks;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Opens documents in the shell's editor, bound to a connection (a provider's container
	/// resolves it: ServiceManager.GetContainer(providerId).Resolve&lt;IOpenDocumentProvider&gt;()).
	/// </summary>
	public interface IOpenDocumentProvider
	{
		/// <summary>
		/// Opens the text as a new, unsaved SQL document on the connection and database.
		/// </summary>
		Task<IDocument> OpenSqlDocumentAsync(string text, IDataConnectionModel connection, string database);

		/// <summary>
		/// Opens the file as it is on disk, bound to the connection and database.
		/// </summary>
		Task<IDocument> OpenDocumentFromFileAsync(string fileName, IDataConnectionModel connection, string database);

		/// <summary>
		/// Opens a SQL document with the object's script (its ALTER text) on the connection and
		/// database.
		/// </summary>
		Task<IDocument> OpenSqlDocumentAsync(DbObjects.IDbObject dbObject, IDataConnectionModel connection, string database);
	}
}

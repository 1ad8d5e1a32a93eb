using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// A document holding SQL.
	/// </summary>
	public interface ISqlDocument : ITextDocument
	{
		string Sql { get; set; }

		/// <summary>
		/// The connection the document's SQL runs on; null for a document without one.
		/// </summary>
		IDataConnection Connection { get; set; }

		/// <summary>
		/// The database the document's SQL runs in; null for the connection's default.
		/// </summary>
		string Database { get; set; }
	}
}

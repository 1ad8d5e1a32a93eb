namespace Devart.SytaTor.Data
{
	/// <summary>
	/// A SQL script (several batches) run on a locked connection.
	/// </summary>
	public interface IDbScript
	{
		/// <summary>
		/// The connection the script runs on.
		/// </summary>
		IDbConnectionExtension Connection { get; set; }

		/// <summary>
		/// The text of the script.
		/// </summary>
		string ScriptText { get; set; }

		/// <summary>
		/// The statements (batches) of the script's text, in order.
		/// </summary>
		System.Collections.Generic.IList<SqlStatement> Statements { get; }

		/// <summary>
		/// Runs every statement of the script.
		/// </summary>
		void Execute();

		/// <summary>
		/// Reads the script's text from the reader (to its end).
		/// </summary>
		void Open(System.IO.TextReader reader);

		/// <summary>
		/// Raised after each batch with the offset in the text where the batch ends.
		/// </summary>
		event System.EventHandler<ScriptProgressEventArgs> Progress;

		/// <summary>
		/// Raised when a batch fails, before Execute throws the batch's error.
		/// </summary>
		event ScriptErrorEventHandler Error;
	}
}

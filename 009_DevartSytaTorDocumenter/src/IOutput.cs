namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Where the command-line run writes its messages and progress.
	/// </summary>
	internal interface IOutput
	{
		void WriteMessage(string message);

		void WriteError(string message);

		/// <summary>
		/// Writes a progress line of the named progress.
		/// </summary>
		void WriteProgress(string message, string progressName);
	}
}

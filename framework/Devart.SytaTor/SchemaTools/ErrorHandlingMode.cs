namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// What a schema export does when an object cannot be scripted.
	/// </summary>
	public enum ErrorHandlingMode
	{
		/// <summary>
		/// Stops and keeps the script written so far, with the error.
		/// </summary>
		ExitResultScriptWithError
	}
}

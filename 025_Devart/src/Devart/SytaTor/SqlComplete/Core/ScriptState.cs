namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// The session settings in force at a place of the script.
	/// </summary>
	internal class ScriptState
	{
		/// <summary>
		/// SET QUOTED_IDENTIFIER ON: double quotes delimit names, not strings.
		/// </summary>
		public bool AnsiQuotes { get; set; }
	}
}

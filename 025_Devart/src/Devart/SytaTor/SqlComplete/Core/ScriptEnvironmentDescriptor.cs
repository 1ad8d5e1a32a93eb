using System.Drawing;

namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// A script run with the session settings a new connection has (QUOTED_IDENTIFIER ON).
	/// </summary>
	internal class ScriptEnvironmentDescriptor : ISqlCompleteEnvironmentDescriptor
	{
		public ScriptState GetScriptState(Point position)
		{
			return new ScriptState { AnsiQuotes = true };
		}
	}
}

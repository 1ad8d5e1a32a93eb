using System.Drawing;

namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// The script completion works in.
	/// </summary>
	internal interface ISqlCompleteEnvironmentDescriptor
	{
		/// <summary>
		/// The session settings in force at a token position.
		/// </summary>
		ScriptState GetScriptState(Point position);
	}
}

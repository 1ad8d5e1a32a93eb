/*
 * Declares the handler signature for events that carry ScriptErrorEventArgs.
 */
namespace Devart.SytaTor.Data
{
	public delegate void ScriptErrorEventHandler(object sender, ScriptErrorEventArgs e);
}

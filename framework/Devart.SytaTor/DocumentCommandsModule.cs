using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor
{
	/// <summary>
	/// The document commands that documents share (group "Document"): Script Changes to a new SQL
	/// window or to the clipboard. Each document's popup handles them for its own content.
	/// </summary>
	[Module("6C1B7E2A-3F47-4E0B-9C55-2D8A4B6E7F10", false)]
	public class DocumentCommandsModule : ModuleBase
	{
		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup("Document");
			commands.Add("ScriptChangesToQuery", "Document", "Document", CommonServicesSR.ScriptChangesToQueryCmdText, CommonServicesSR.ScriptChangesToQueryCmdTooltip, -1, CommandBehaviour.Contextual);
			commands.Add("ScriptChangesToClipboard", "Document", "Document", CommonServicesSR.ScriptChangesToClipboardCmdText, CommonServicesSR.ScriptChangesToClipboardCmdTooltip, -1, CommandBehaviour.Contextual);
		}
	}
}

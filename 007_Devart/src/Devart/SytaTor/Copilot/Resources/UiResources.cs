/*
 * Supplies the fixed English captions and notices of the Copilot window, which resolves them
 * through IUiResources.
 */
namespace Devart.SytaTor.Copilot.Resources
{
	public class UiResources : IUiResources
	{
		public string SendButton => "Send";

		public string NotLicensed => "Copilot is available in a licensed copy only.";

		public string NoConnection => "Choose a connection to ask about its database.";

		public string UserName => "You";

		public string AssistantName => "Copilot";
	}
}

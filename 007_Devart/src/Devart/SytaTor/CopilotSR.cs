namespace Devart.SytaTor
{
	/// <summary>
	/// The texts of the Copilot module.
	/// </summary>
	public static class CopilotSR
	{
		public static string CopilotWindowCaption { get { return "Copilot"; } }
	}
}

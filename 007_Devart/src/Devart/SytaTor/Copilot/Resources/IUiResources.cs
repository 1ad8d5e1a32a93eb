namespace Devart.SytaTor.Copilot.Resources
{
	/// <summary>
	/// The texts of the Copilot window.
	/// </summary>
	public interface IUiResources
	{
		string SendButton { get; }

		string NotLicensed { get; }

		string NoConnection { get; }

		string UserName { get; }

		string AssistantName { get; }
	}
}

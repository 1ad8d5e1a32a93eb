using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	/// <summary>
	/// What the host hands to IModuleBase.Attach.
	/// </summary>
	internal sealed class ShellIntegration : IShellIntegration
	{
	}
}

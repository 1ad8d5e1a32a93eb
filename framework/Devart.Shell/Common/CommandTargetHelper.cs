namespace Devart.Shell.Common
{
	/// <summary>
	/// Routes the shell's commands to a control that handles them.
	/// </summary>
	public class CommandTargetHelper
	{
	}
}

/*
 * Lets a module register commands and groups through ICommandsIntegration.
 */
namespace Devart.Shell.Integration.Interfaces
{
	public interface IModuleCommands
	{
		void RegisterCommands(ICommandsIntegration commands);
	}


}

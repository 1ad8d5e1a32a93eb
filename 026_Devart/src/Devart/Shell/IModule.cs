namespace Devart.Shell
{
	/// <summary>
	/// A module of the older module interface: set up, its commands initialized, then attached to
	/// the shell and detached when the shell ends (ModuleCreator joins it to the host).
	/// </summary>
	public interface IModule
	{
		void Setup();

		void InitializeCommands();

		void Attach();

		void Detach();
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// Implemented by the [IocRegistration] classes that a module exports; the host calls Register
	/// once with the root container when it loads the module.
	/// </summary>
	public interface IIocModuleRegistration
	{
		void Register(IIocContainerBuilder builder);
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// The option groups of the loaded modules (ServiceManager.Options).
	/// </summary>
	public interface IOptionsService
	{
		/// <summary>
		/// The group named by its [OptionGroup(Name = ...)]; null when no loaded module has it.
		/// </summary>
		IOptionGroup GetOptionGroup(string name);
	}
}

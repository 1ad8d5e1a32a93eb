using System;

namespace Devart.Shell
{
	/// <summary>
	/// The modules the host started (ServiceManager.Modules).
	/// </summary>
	public interface IModulesService
	{
		/// <summary>
		/// Whether a [Module] of the id was started.
		/// </summary>
		bool IsModuleRegistered(Guid moduleId);
	}
}

using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks an exported module class. The host creates it and calls RegisterServices,
	/// RegisterCommands and Attach (the 034 interfaces it implements), and Detach at the end.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ModuleAttribute : FeatureDependentAttribute
	{
		public ModuleAttribute(string id, bool required)
		{
			Id = new Guid(id);
			Required = required;
		}

		public Guid Id { get; private set; }

		/// <summary>
		/// A required module is part of the host itself; the hosts start required modules before
		/// the others.
		/// </summary>
		public bool Required { get; private set; }
	}
}

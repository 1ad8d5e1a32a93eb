using System;

namespace Devart.Shell
{
	/// <summary>
	/// Base of the attributes that mark exported types (modules, IoC registrations, command-line
	/// providers, option groups and pages). A type whose Feature is not available is skipped by
	/// the hosts.
	/// </summary>
	public abstract class FeatureDependentAttribute : Attribute
	{
		/// <summary>
		/// The feature that must be available; null or empty means always.
		/// </summary>
		public string Feature { get; set; }
	}
}

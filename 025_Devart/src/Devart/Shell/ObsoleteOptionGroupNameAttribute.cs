using System;

namespace Devart.Shell
{
	/// <summary>
	/// The name an option group was stored under before it got its present OptionGroup name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class ObsoleteOptionGroupNameAttribute : Attribute
	{
		public string Name { get; set; }
	}
}

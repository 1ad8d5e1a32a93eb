using System;

namespace Devart.Shell
{
	/// <summary>
	/// How the GUI host first shows a tool window.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ToolWindowLayoutAttribute : Attribute
	{
		public ToolWindowStyle Style { get; set; }
	}
}

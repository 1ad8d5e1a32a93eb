using System;

namespace Devart.Shell
{
	/// <summary>
	/// Names a file extension (without the dot) that the marked document factory opens; Order
	/// places it among the extensions of all factories.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class DocumentFactoryExtensionAttribute : Attribute
	{
		public string Extension { get; set; }

		public int Order { get; set; }
	}
}

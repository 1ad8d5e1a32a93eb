using System;

namespace Devart.Shell
{
	/// <summary>
	/// A file-dialog filter of the marked document factory: Name is the static string property
	/// of Resource that holds the filter text; Usage names the dialogs that offer it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class DocumentFactoryFilterAttribute : Attribute
	{
		public string Name { get; set; }

		public Type Resource { get; set; }

		public int Order { get; set; }

		public FilterUsages Usage { get; set; }
	}
}

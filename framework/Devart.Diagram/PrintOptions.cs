using System;

namespace Devart.Diagram
{
	/// <summary>
	/// What a printout of the diagram holds.
	/// </summary>
	public class PrintOptions : ICloneable
	{
		public bool PrintGrid { get; set; }

		/// <summary>
		/// The page header; macros such as {Page} are resolved through PrintService.PageMacroResolve.
		/// </summary>
		public string Header { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}

using System;

namespace Devart.Diagram
{
	/// <summary>
	/// Asks for the text of a macro of a printed page's header or footer.
	/// </summary>
	public class PageMacroResolveEventArgs : EventArgs
	{
		public PageMacroResolveEventArgs(string macro, int pageNumber, int pageCount)
		{
			Macro = macro;
			PageNumber = pageNumber;
			PageCount = pageCount;
		}

		public string Macro { get; private set; }

		public int PageNumber { get; private set; }

		public int PageCount { get; private set; }

		/// <summary>
		/// The macro's text; null leaves the macro as it is.
		/// </summary>
		public string Value { get; set; }
	}
}

using System;
using System.Globalization;
using Devart.Diagram;

namespace Devart.SytaTor.Diagramming
{
	/// <summary>
	/// Helpers of the diagram views.
	/// </summary>
	internal static class Utils
	{
		/// <summary>
		/// Resolves the page macros of a printed diagram: {Page}, {Pages}, {Date}, {Time}, {Diagram}.
		/// </summary>
		public static void PrintServicePageMacroResolve(object sender, Devart.Diagram.Diagram diagram, PageMacroResolveEventArgs e)
		{
			switch (e.Macro)
			{
				case "Page":
					e.Value = e.PageNumber.ToString(CultureInfo.CurrentCulture);
					break;
				case "Pages":
					e.Value = e.PageCount.ToString(CultureInfo.CurrentCulture);
					break;
				case "Date":
					e.Value = DateTime.Now.ToShortDateString();
					break;
				case "Time":
					e.Value = DateTime.Now.ToShortTimeString();
					break;
				case "Diagram":
					e.Value = diagram.Name;
					break;
			}
		}
	}
}

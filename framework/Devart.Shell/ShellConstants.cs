using System;

namespace Devart.Shell
{
	/// <summary>
	/// Identifiers the shell defines.
	/// </summary>
	public static class ShellConstants
	{
		/// <summary>
		/// The factory of XML documents (*.xml).
		/// </summary>
		public static readonly Guid XmlDocumentFactoryId = new Guid("3E1F5B0C-7A61-4C2F-9B0E-54D1A2C8E9F7");
	}
}

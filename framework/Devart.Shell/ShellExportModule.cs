using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	/// <summary>
	/// The shell's own exports: the XML document factory.
	/// </summary>
	public class ShellExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			return new[] { typeof(Common.Document.XmlDocumentFactory) };
		}
	}
}

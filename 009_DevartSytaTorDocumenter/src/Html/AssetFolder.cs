using System;
using System.IO;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// The "Html" asset folder (styles, scripts, icons) that ships beside the documenter's
	/// assembly. It is found from the assembly's original location, so a shadow-copied assembly
	/// (test runners, hosts that copy modules) still finds it.
	/// </summary>
	internal static class AssetFolder
	{
		public static string GetPath()
		{
			string location = new Uri(typeof(AssetFolder).Assembly.CodeBase).LocalPath;
			return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(location), "Html");
		}
	}
}

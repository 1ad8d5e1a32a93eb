using Devart.Shell;

namespace Devart.SytaTor.Documenter.Integration
{
	/// <summary>
	/// The shell's option groups the documenter reads (e.g. the editor's "Text" colours).
	/// </summary>
	internal static class Options
	{
		public static IOptionGroup GetOptionGroup(string name)
		{
			return ServiceManager.Options.GetOptionGroup(name);
		}
	}
}

using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The layout options of a scripts folder; SetDefaults restores the defaults of its options.
	/// </summary>
	public class ScriptsFolderStructureOptions : OptionGroup
	{
	}
}

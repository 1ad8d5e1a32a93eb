using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The options of a schema comparison and of the synchronization script it gives.
	/// </summary>
	public interface ISchemaComparisonOptions : IOptionGroup
	{
		/// <summary>
		/// How the scripts of a scripts folder are laid out.
		/// </summary>
		IOptionGroup ScriptsFolderStructureOptions { get; }

		/// <summary>
		/// Adds a group of provider-specific options that travel with these options.
		/// </summary>
		void RegisterOptionGroup(IOptionGroup group);
	}
}

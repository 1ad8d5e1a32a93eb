using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The settings a data comparison was last run with, so that a run again can tell what
	/// changed.
	/// </summary>
	public class DataComparisonSettingsStorage
	{
		/// <summary>
		/// The source of the last run; null before the first.
		/// </summary>
		public IMetadataProvider StoredSourceProvider { get; private set; }

		/// <summary>
		/// The target of the last run; null before the first.
		/// </summary>
		public IMetadataProvider StoredTargetProvider { get; private set; }

		/// <summary>
		/// A copy of the options of the last run; null before the first.
		/// </summary>
		public IOptionGroup Options { get; private set; }

		/// <summary>
		/// Stores the settings of the comparison as it is run.
		/// </summary>
		public virtual void StoreSettings(DataComparison dataComparison)
		{
			StoredSourceProvider = dataComparison.SourceProvider;
			StoredTargetProvider = dataComparison.TargetProvider;
			Options = dataComparison.Options != null ? dataComparison.Options.Clone() : null;
		}
	}
}

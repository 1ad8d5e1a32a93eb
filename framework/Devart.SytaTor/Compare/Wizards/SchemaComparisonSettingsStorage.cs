using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The settings a schema comparison was last run with, so that a run again can tell what
	/// changed.
	/// </summary>
	public class SchemaComparisonSettingsStorage
	{
		public SchemaComparisonSettingsStorage(IIocContainer container)
		{
			Container = container;
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// The source of the last run; null before the first.
		/// </summary>
		public IMetadataProvider StoredSourceProvider { get; private set; }

		/// <summary>
		/// The target of the last run; null before the first.
		/// </summary>
		public IMetadataProvider StoredTargetProvider { get; private set; }

		/// <summary>
		/// Stores the settings of the comparison as it is run.
		/// </summary>
		public virtual void StoreSettings(SchemaComparison schemaComparison)
		{
			StoredSourceProvider = schemaComparison.SourceProvider;
			StoredTargetProvider = schemaComparison.TargetProvider;
		}
	}
}

using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// Tells what a schema comparison run again has to do afresh (CompareOperations) from what
	/// changed since its settings were stored.
	/// </summary>
	public class SchemaComparisonWizardController
	{
		private SchemaComparisonSettingsStorage comparisonSettingsStorage;

		public SchemaComparisonWizardController(IIocContainer container)
		{
			Container = container;
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// What the next run does afresh.
		/// </summary>
		public CompareOperationType CompareOperations { get; set; }

		/// <summary>
		/// The settings of the last run: the container's SchemaComparisonSettingsStorage.
		/// </summary>
		public SchemaComparisonSettingsStorage ComparisonSettingsStorage
		{
			get
			{
				if (comparisonSettingsStorage == null)
				{
					comparisonSettingsStorage = Container != null && Container.IsRegistered<SchemaComparisonSettingsStorage>()
						? Container.Resolve<SchemaComparisonSettingsStorage>(Container)
						: new SchemaComparisonSettingsStorage(Container);
				}
				return comparisonSettingsStorage;
			}
		}

		/// <summary>
		/// Adds to CompareOperations what the changes since the stored settings ask for: another
		/// source or target is read afresh.
		/// </summary>
		public virtual void UpdateCompareChanges(SchemaComparison schemaComparison)
		{
			SchemaComparisonSettingsStorage storage = ComparisonSettingsStorage;
			if (storage.StoredSourceProvider != schemaComparison.SourceProvider || storage.StoredTargetProvider != schemaComparison.TargetProvider)
			{
				CompareOperations |= CompareOperationType.Source | CompareOperationType.SchemaObjects;
			}
		}
	}
}

using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The page of a data comparison wizard where the source and the target are chosen: each
	/// change of a side makes the metadata provider of that side of the wizard's comparison again.
	/// </summary>
	public abstract class DataComparisonConnectionsPage : ComparisonSourceTargetPage<DataComparisonObject>
	{
		/// <summary>
		/// The comparison the page edits (the wizard controller's).
		/// </summary>
		protected readonly DataComparison dataComparison;

		protected DataComparisonConnectionsPage(IWizard wizard)
			: base(wizard)
		{
			dataComparison = ((DataComparisonWizard)wizard).Controller.DataComparison;
		}

		protected override DatabaseComparison<DataComparisonObject> Comparison
		{
			get { return dataComparison; }
		}

		protected override void UpdateMetadataProvider(StorageTypes type, IDestination destination, IMetadataProvider provider)
		{
			UpdateMetadataProvider(destination, provider);
		}

		/// <summary>
		/// Shows a provider of the comparison in its destination control.
		/// </summary>
		protected virtual void UpdateMetadataProvider(IDestination destination, IMetadataProvider provider)
		{
			base.UpdateMetadataProvider(provider.Type, destination, provider);
		}

		/// <summary>
		/// Makes the providers of the sides and connects the databases, so that the next pages
		/// know their servers.
		/// </summary>
		public override void SaveState()
		{
			base.SaveState();
			foreach (DatabaseMetadataProvider database in new[] { dataComparison.SourceProvider, dataComparison.TargetProvider }.OfType<DatabaseMetadataProvider>())
			{
				if (database.ConnectionSupport != null && !database.ConnectionSupport.IsOpen)
				{
					database.ConnectionSupport.Open();
				}
			}
		}
	}
}

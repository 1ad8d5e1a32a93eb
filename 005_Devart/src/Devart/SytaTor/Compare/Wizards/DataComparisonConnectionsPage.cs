using System;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The page of a data comparison wizard where the source and the target are chosen: each
	/// change of a side makes the metadata provider of that side of the wizard's comparison again.
	/// </summary>
	public abstract class DataComparisonConnectionsPage : WizardPage
	{
		/// <summary>
		/// The comparison the page edits (the wizard controller's).
		/// </summary>
		protected readonly DataComparison dataComparison;

		private SourceTargetControl sourceTargetControl;

		protected DataComparisonConnectionsPage(IWizard wizard)
			: base(wizard)
		{
			dataComparison = ((DataComparisonWizard)wizard).Controller.DataComparison;
		}

		/// <summary>
		/// The kinds of storage a side can be.
		/// </summary>
		protected virtual StorageTypes SupportedTypes
		{
			get { return StorageTypes.Database; }
		}

		public SourceTargetControl SourceTargetControl
		{
			get
			{
				if (sourceTargetControl == null)
				{
					sourceTargetControl = CreateSourceTargetControl();
					sourceTargetControl.Name = "sourceTargetControl";
					sourceTargetControl.Dock = DockStyle.Fill;
					sourceTargetControl.DestinationChanged += delegate
					{
						ApplyDestinations(false);
						UpdateButtons();
					};
					Controls.Add(sourceTargetControl);
				}
				return sourceTargetControl;
			}
		}

		protected virtual SourceTargetControl CreateSourceTargetControl()
		{
			return new SourceTargetControl(SupportedTypes, ((DataComparisonWizard)Wizard).Container);
		}

		/// <summary>
		/// Makes the provider of a database side; the other kinds are made by the derived pages.
		/// </summary>
		protected virtual IMetadataProvider CreateMetadataProvider(IDestination destination)
		{
			if (destination.Type == StorageTypes.Database)
			{
				return new SqlDatabaseMetadataProvider((string)destination.GetProperty(DestinationProperty.Database), (IDataConnectionSupport)destination.GetProperty(DestinationProperty.ConnectionInfo));
			}
			throw new NotSupportedException("The storage " + destination.Type + " cannot be a side of this comparison.");
		}

		/// <summary>
		/// Shows a provider of the comparison in its destination control.
		/// </summary>
		protected virtual void UpdateMetadataProvider(IDestination destination, IMetadataProvider provider)
		{
			DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
			if (database != null && destination.IsPropertySupported(DestinationProperty.ConnectionInfo))
			{
				destination.SetProperty(DestinationProperty.ConnectionInfo, database.ConnectionSupport);
				destination.SetProperty(DestinationProperty.Database, database.SchemaName);
			}
		}

		protected override void LoadStateInternal(bool forward)
		{
			base.LoadStateInternal(forward);
			SourceTargetControl control = SourceTargetControl;
			Show(control.SourceDestination, dataComparison.SourceProvider);
			Show(control.TargetDestination, dataComparison.TargetProvider);
		}

		/// <summary>
		/// Makes the providers of the sides and connects the databases, so that the next pages
		/// know their servers.
		/// </summary>
		public override void SaveState()
		{
			base.SaveState();
			ApplyDestinations(true);
			foreach (DatabaseMetadataProvider database in new[] { dataComparison.SourceProvider, dataComparison.TargetProvider }.OfType<DatabaseMetadataProvider>())
			{
				if (database.ConnectionSupport != null && !database.ConnectionSupport.IsOpen)
				{
					database.ConnectionSupport.Open();
				}
			}
		}

		private void Show(IDestination destination, IMetadataProvider provider)
		{
			if (provider == null)
			{
				return;
			}
			DestinationChooseControl chooser = destination as DestinationChooseControl;
			if (chooser != null)
			{
				chooser.Type = provider.Type == StorageTypes.SqlAzureDb ? StorageTypes.Database : provider.Type;
			}
			UpdateMetadataProvider(destination, provider);
		}

		/// <summary>
		/// Makes the providers of the sides that are chosen; a side that is not (or whose provider
		/// cannot be made while it is edited) has none.
		/// </summary>
		private void ApplyDestinations(bool throwErrors)
		{
			dataComparison.SourceProvider = MakeProvider(SourceTargetControl.SourceDestination, throwErrors);
			dataComparison.TargetProvider = MakeProvider(SourceTargetControl.TargetDestination, throwErrors);
		}

		private IMetadataProvider MakeProvider(IDestination destination, bool throwErrors)
		{
			if (!destination.IsValid)
			{
				return null;
			}
			try
			{
				return CreateMetadataProvider(destination);
			}
			catch (Exception)
			{
				if (throwErrors)
				{
					throw;
				}
				return null;
			}
		}
	}
}

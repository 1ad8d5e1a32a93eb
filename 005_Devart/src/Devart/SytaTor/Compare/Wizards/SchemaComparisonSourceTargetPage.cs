using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The page of a schema comparison wizard where the source and the target are chosen: each
	/// change of a side makes the comparison's metadata provider of that side again.
	/// </summary>
	public abstract class SchemaComparisonSourceTargetPage : WizardPage
	{
		private SourceTargetControl sourceTargetControl;

		protected SchemaComparisonSourceTargetPage(IWizard wizard)
			: base(wizard)
		{
		}

		/// <summary>
		/// The kinds of storage a side can be.
		/// </summary>
		protected virtual StorageTypes SupportedTypes
		{
			get { return StorageTypes.Database; }
		}

		/// <summary>
		/// Whether a database project can be a side.
		/// </summary>
		protected virtual bool IsProjectsSupported
		{
			get { return true; }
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

		private SchemaComparison Comparison
		{
			get { return ((SchemaComparisonWizard)Wizard).SchemaComparison; }
		}

		protected virtual SourceTargetControl CreateSourceTargetControl()
		{
			return new SourceTargetControl(SupportedTypes, ((SchemaComparisonWizard)Wizard).Container);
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
		protected virtual void UpdateMetadataProvider(StorageTypes type, IDestination destination, IMetadataProvider provider)
		{
			DestinationChooseControl chooser = destination as DestinationChooseControl;
			if (chooser != null)
			{
				chooser.Type = type;
			}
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
			if (Comparison.SourceProvider != null)
			{
				UpdateMetadataProvider(Kind(Comparison.SourceProvider), control.SourceDestination, Comparison.SourceProvider);
			}
			if (Comparison.TargetProvider != null)
			{
				UpdateMetadataProvider(Kind(Comparison.TargetProvider), control.TargetDestination, Comparison.TargetProvider);
			}
		}

		public override void SaveState()
		{
			base.SaveState();
			ApplyDestinations(true);
		}

		private static StorageTypes Kind(IMetadataProvider provider)
		{
			return provider.Type == StorageTypes.SqlAzureDb ? StorageTypes.Database : provider.Type;
		}

		/// <summary>
		/// Makes the providers of the sides that are chosen; a side that is not (or whose provider
		/// cannot be made while it is edited) has none.
		/// </summary>
		private void ApplyDestinations(bool throwErrors)
		{
			Comparison.SourceProvider = MakeProvider(SourceTargetControl.SourceDestination, throwErrors);
			Comparison.TargetProvider = MakeProvider(SourceTargetControl.TargetDestination, throwErrors);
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

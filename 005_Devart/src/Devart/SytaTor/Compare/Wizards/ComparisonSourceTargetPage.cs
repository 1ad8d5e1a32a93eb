using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The page of a comparison wizard where the source and the target are chosen: each change of
	/// a side makes the metadata provider of that side of the comparison (Comparison) again.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's pairs.</typeparam>
	public abstract class ComparisonSourceTargetPage<TComparisonObject> : WizardPage
		where TComparisonObject : class, IComparisonObject
	{
		private SourceTargetControl sourceTargetControl;

		protected ComparisonSourceTargetPage(IWizard wizard)
			: base(wizard)
		{
		}

		/// <summary>
		/// The comparison whose sides the page edits.
		/// </summary>
		protected abstract DatabaseComparison<TComparisonObject> Comparison { get; }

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
			return new SourceTargetControl(SupportedTypes, ((SytaTorWizard)Wizard).Container);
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
		/// Shows a provider of the comparison (of the kind type) in its destination control, whose
		/// chooser already shows the kind.
		/// </summary>
		protected virtual void UpdateMetadataProvider(StorageTypes type, IDestination destination, IMetadataProvider provider)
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
			Show(control.SourceDestination, Comparison.SourceProvider);
			Show(control.TargetDestination, Comparison.TargetProvider);
		}

		public override void SaveState()
		{
			base.SaveState();
			ApplyDestinations(true);
		}

		private void Show(IDestination destination, IMetadataProvider provider)
		{
			if (provider == null)
			{
				return;
			}
			StorageTypes type = provider.Type == StorageTypes.SqlAzureDb ? StorageTypes.Database : provider.Type;
			DestinationChooseControl chooser = destination as DestinationChooseControl;
			if (chooser != null)
			{
				chooser.Type = type;
			}
			UpdateMetadataProvider(type, destination, provider);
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

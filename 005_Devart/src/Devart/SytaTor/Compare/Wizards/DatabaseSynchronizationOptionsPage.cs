using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Compare.UI.CompareOptions;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The options page of a synchronization wizard: it edits the wizard's synchronization
	/// options; an edit sets the wizard's buttons again.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's objects.</typeparam>
	public class DatabaseSynchronizationOptionsPage<TComparisonObject> : WizardPage
		where TComparisonObject : class, IComparisonObject
	{
		protected readonly OptionsEditControl optionsEditControl;

		public DatabaseSynchronizationOptionsPage(IWizard wizard)
			: base(wizard)
		{
			optionsEditControl = new OptionsEditControl { Name = "optionsEditControl", Dock = DockStyle.Fill };
			optionsEditControl.PropertyValueChanged += delegate { UpdateButtons(); };
			Controls.Add(optionsEditControl);
		}

		/// <summary>
		/// The name of the option set the page edits.
		/// </summary>
		protected virtual string OptionsId
		{
			get { return null; }
		}

		/// <summary>
		/// Whether the description of the selected option is shown.
		/// </summary>
		protected virtual bool ShowDescription
		{
			get { return false; }
		}

		/// <summary>
		/// Whether the options are shown in a grid (else in a list of check boxes).
		/// </summary>
		protected virtual bool ShowInGrid
		{
			get { return true; }
		}

		/// <summary>
		/// The name of the option controller (registered in the wizard's container) whose rules
		/// the grid follows; null: the options' own [OptionGroupController].
		/// </summary>
		protected virtual string OptionsControllerName
		{
			get { return null; }
		}

		protected override void LoadStateInternal(bool forward)
		{
			base.LoadStateInternal(forward);
			DatabaseSynchronizationWizard<TComparisonObject> wizard = (DatabaseSynchronizationWizard<TComparisonObject>)Wizard;
			optionsEditControl.ShowDescription = ShowDescription;
			if (OptionsControllerName != null && wizard.Container != null)
			{
				wizard.OptionsController = wizard.Container.Resolve<IOptionGroupController>(OptionsControllerName);
				optionsEditControl.SetController(wizard.OptionsController, wizard.SynchronizationRoutine);
			}
			optionsEditControl.Options = wizard.Options;
		}
	}
}

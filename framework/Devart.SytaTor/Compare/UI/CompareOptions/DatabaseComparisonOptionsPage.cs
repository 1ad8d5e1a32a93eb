using System;
using System.Windows.Forms;

using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.UI.CompareOptions
{
	/// <summary>
	/// The options page of a comparison wizard: it edits the comparison's options and can save the
	/// command-line arguments of the comparison to a file.
	/// </summary>
	public abstract class DatabaseComparisonOptionsPage : WizardPage
	{
		private readonly OptionsEditControl optionsEditControl;
		private IOptionGroup comparisonOptions;
		private bool initialized;

		protected DatabaseComparisonOptionsPage(IWizard wizard)
			: base(wizard)
		{
			optionsEditControl = new OptionsEditControl { Dock = DockStyle.Fill, Name = "optionsEditControl" };
			Button saveButton = new Button { Dock = DockStyle.Bottom, Name = "btSaveCommandLine", Text = "Save Command Line..." };
			saveButton.Click += (sender, e) => SaveArguments();
			Controls.Add(optionsEditControl);
			Controls.Add(saveButton);
		}

		/// <summary>
		/// The name of the option set the page edits; null when it has none of its own.
		/// </summary>
		protected virtual string OptionsId
		{
			get { return null; }
		}

		/// <summary>
		/// The name of the option controller (registered in the wizard's container) whose rules
		/// the grid follows; null: the options' own [OptionGroupController].
		/// </summary>
		protected virtual string OptionsControllerName
		{
			get { return null; }
		}

		/// <summary>
		/// The file name offered when the command-line arguments are saved.
		/// </summary>
		protected abstract string ArgsFileName { get; }

		/// <summary>
		/// The comparison the page edits.
		/// </summary>
		protected abstract object Comparison { get; }

		protected OptionsEditControl OptionsEditControl
		{
			get { return optionsEditControl; }
		}

		/// <summary>
		/// The options edited; setting them shows them in the edit control.
		/// </summary>
		protected IOptionGroup ComparisonOptions
		{
			get { return comparisonOptions; }
			set
			{
				comparisonOptions = value;
				optionsEditControl.Options = value;
			}
		}

		/// <summary>
		/// Sets ComparisonOptions from the comparison; runs when the page is first shown.
		/// </summary>
		protected abstract void InitializeComparisonOptions();

		/// <summary>
		/// Writes the command-line arguments of the comparison to the file.
		/// </summary>
		protected abstract void SaveArgumentsFile(string fileName);

		protected override void LoadStateInternal(bool forward)
		{
			base.LoadStateInternal(forward);
			if (!initialized)
			{
				Devart.SytaTor.Wizards.SytaTorWizard wizard = Wizard as Devart.SytaTor.Wizards.SytaTorWizard;
				if (OptionsControllerName != null && wizard != null && wizard.Container != null)
				{
					optionsEditControl.SetController(wizard.Container.Resolve<IOptionGroupController>(OptionsControllerName), Comparison);
				}
				InitializeComparisonOptions();
				initialized = true;
			}
		}

		/// <summary>
		/// Asks for a file, offering ArgsFileName, and saves the arguments there.
		/// </summary>
		private void SaveArguments()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.FileName = ArgsFileName;
				dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SaveArgumentsFile(dialog.FileName);
				}
			}
		}
	}
}

/*
 * Backs the trial dialog. The constructor reads the trial counters once, derives every display
 * value from them, and wires three commands: open the product site, request activation, and close.
 * The display values have private setters that are written only during construction, except
 * UseExpress, which OnClose also sets. SetDialogView must be called before Continue or Close runs,
 * because both handlers dereference the stored view to set its DialogResult.
 * ClearTextWhenOptionSet is a static helper that works on any form and shares no state with an
 * instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using Devart.SytaTor.Trial;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.ComponentModel.MVVM;

namespace App.Trial
{
	// Devart.Shell has an ICommand of its own (the shell's menu commands); this file means WPF's.
	using ICommand = System.Windows.Input.ICommand;

	internal class TrialDialogViewModel : ViewModelBase
	{
		private IProductInfo productInfo;
		/// <summary>
		/// True when TrialState.L4qNidN6j7 returns false. It decides which dialog parts show, the
		/// button text, and the UseExpress value set on close.
		/// </summary>
		private bool isTrialActive;
		private ICommand learnMoreCommand;
		private ICommand continueCommand;
		private ICommand closeCommand;
		private string expirationNote;
		private string daysLeft;
		private string continueButtonText;
		private int daysTotal;
		private int daysCurrent;
		private bool daysVisible;
		private bool trialExpiredVisible;
		private string trialExpiredText;
		private bool useExpress;
		private Image productImage;
		private Color daysColor;
		/// <summary>
		/// Null until SetDialogView is called; OnClose and RequestActivation use it without a
		/// check.
		/// </summary>
		private TrialWindow dialogView;

		public TrialDialogViewModel(IProductInfo productInfo)
		{
			this.productInfo = productInfo;
			SetProductImage(productInfo.GetImage(ProductImage.LargeIcon));
			SetLearnMoreCommand(new OpenUrlCommand(productInfo.GetString(ProductInfoString.Site), ResourceStrings.FvfXmImt52(15954)));
			SetContinueCommand(new RelayCommand(OnContinue));
			SetCloseCommand(new RelayCommand(OnClose));
			int daysPassed = TrialState.KlcNKqjVfl();
			int totalDays = TrialState.JPONtRtSCk();
			isTrialActive = !TrialState.L4qNidN6j7();
			string text = LocalizedText.p3J1lSdJIL(ResourceStrings.FvfXmImt52(15978));
			string value = ResourceStrings.FvfXmImt52(120);
			// The start date is now minus the days passed, so daysPassed = 5 gives the date five
			// days back.
			DateTime t = DateTime.Now.AddDays(-1 * daysPassed);
			SetExpirationNote(text + value + t.ToShortDateString());
			DaysTotal = totalDays;
			// One less than daysPassed, so daysPassed = 1 gives 0.
			DaysCurrent = daysPassed - 1;
			TrialExpiredVisible = !isTrialActive;
			DaysVisible = isTrialActive;
			ContinueButtonText = (isTrialActive ? LocalizedText.p3J1lSdJIL(ResourceStrings.FvfXmImt52(16088)) : LocalizedText.p3J1lSdJIL(ResourceStrings.FvfXmImt52(16018)));
			TrialExpiredText = (ProductLicense.ExpressAllowed ? LocalizedText.p3J1lSdJIL(ResourceStrings.FvfXmImt52(16154)) : LocalizedText.p3J1lSdJIL(ResourceStrings.FvfXmImt52(14056)));
			if (isTrialActive)
			{
				// Counts today as a remaining day: totalDays = 30 with daysPassed = 1 gives "30",
				// and daysPassed = 30 gives "1". When the trial is not active, DaysLeft stays null
				// and DaysColor keeps its default.
				DaysLeft = (totalDays - daysPassed + 1).ToString();
				DaysColor = GetDaysColor(totalDays, daysPassed);
			}
			UseExpress = false;
		}

		public ICommand GetLearnMoreCommand()
		{
			return learnMoreCommand;
		}

		private void SetLearnMoreCommand(ICommand command)
		{
			learnMoreCommand = command;
		}

		public ICommand GetContinueCommand()
		{
			return continueCommand;
		}

		private void SetContinueCommand(ICommand command)
		{
			continueCommand = command;
		}

		public ICommand GetCloseCommand()
		{
			return closeCommand;
		}

		private void SetCloseCommand(ICommand command)
		{
			closeCommand = command;
		}

		public string GetExpirationNote()
		{
			return expirationNote;
		}

		private void SetExpirationNote(string note)
		{
			expirationNote = note;
		}

		public string DaysLeft
		{
			get
			{
				return daysLeft;
			}
			private set
			{
				daysLeft = value;
			}
		}

		public string ContinueButtonText
		{
			get
			{
				return continueButtonText;
			}
			private set
			{
				continueButtonText = value;
			}
		}

		public int DaysTotal
		{
			get
			{
				return daysTotal;
			}
			private set
			{
				daysTotal = value;
			}
		}

		public int DaysCurrent
		{
			get
			{
				return daysCurrent;
			}
			private set
			{
				daysCurrent = value;
			}
		}

		public bool DaysVisible
		{
			get
			{
				return daysVisible;
			}
			private set
			{
				daysVisible = value;
			}
		}

		public bool TrialExpiredVisible
		{
			get
			{
				return trialExpiredVisible;
			}
			private set
			{
				trialExpiredVisible = value;
			}
		}

		public string TrialExpiredText
		{
			get
			{
				return trialExpiredText;
			}
			private set
			{
				trialExpiredText = value;
			}
		}

		public bool UseExpress
		{
			get
			{
				return useExpress;
			}
			private set
			{
				useExpress = value;
			}
		}

		public Image GetProductImage()
		{
			return productImage;
		}

		private void SetProductImage(Image image)
		{
			productImage = image;
		}

		public Color DaysColor
		{
			get
			{
				return daysColor;
			}
			private set
			{
				daysColor = value;
			}
		}

		public TrialWindow GetDialogView()
		{
			return dialogView;
		}

		internal void SetDialogView(TrialWindow view)
		{
			dialogView = view;
		}

		public static void ClearTextWhenOptionSet(Form form)
		{
			IOptionGroup studioOptionGroup = ServiceManager.Options.GetOptionGroup(ResourceStrings.FvfXmImt52(16218));
			// The title is cleared only when the option group exists, supports the option, and the
			// option's boolean value is true.
			if (studioOptionGroup != null && studioOptionGroup.IsOptionSupported(ResourceStrings.FvfXmImt52(818)) && studioOptionGroup.GetValue<bool>(ResourceStrings.FvfXmImt52(818)))
			{
				form.Text = string.Empty;
			}
		}

		private Color GetDaysColor(int totalDays, int daysPassed)
		{
			// Warns once the remaining days are at most a third of the total, using integer
			// division. With 30 total days the cut-off is 10, so daysPassed = 20 gives instance_24
			// and daysPassed = 19 gives instance_17.
			if (totalDays - daysPassed <= totalDays / 3)
			{
				return ServiceManager.VisualStyle.GetColor(SkinColors.instance_24);
			}
			return ServiceManager.VisualStyle.GetColor(SkinColors.instance_17);
		}

		private void OnContinue()
		{
			RequestActivation();
		}

		private void OnClose()
		{
			GetDialogView().Visible = false;
			// UseExpress is set before DialogResult so it is already in place when the result is
			// acted on. It becomes true only when the trial is no longer active.
			UseExpress = !isTrialActive;
			GetDialogView().DialogResult = DialogResult.OK;
		}

		private void RequestActivation()
		{
			// The request carries productInfo and is published on ActivationRequestedEvent. Its
			// result is read right after Publish returns, and only an OK result closes this dialog
			// with OK; any other outcome leaves it open.
			ActivationRequest request = new ActivationRequest();
			request.HOHRaHdZvW(productInfo);
			EventServiceProvider.FltRWNm084().GetEvent<ActivationRequestedEvent>().Publish(request);
			if (request.Ep5RJe4nYX() == DialogResult.OK)
			{
				GetDialogView().DialogResult = DialogResult.OK;
			}
		}
	}
}

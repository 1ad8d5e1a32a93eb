/*
 * Runs a WizardBase as a dialog that moves through pages listed as WizardPageInfo. Input pages
 * come first; NextPage stops at the first progress or finish page, and leaving the last input page
 * starts execution. Pages are created only when first shown and cached by index, so revisited
 * pages keep their state, and a stack of indices drives Back. Initialize must run before the form
 * is shown. The wizard then calls ShowProgressPage, ShowProgress, ShowResult and ShowInputAgain;
 * several of these marshal themselves to the UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// The dialog of a wizard: a header (caption and description of the page, the wizard's image),
	/// the page, and the Back, Next, Finish, Cancel and Help buttons. Pages are made when first
	/// shown. With useRegistrySaving the form keeps its settings under
	/// HKEY_CURRENT_USER\Software\SytaTor\Wizards\&lt;wizard name&gt;.
	/// </summary>
	public class WizardForm : Form
	{
		/// <summary>
		/// Each wizard's settings go in a subkey named after the wizard under this root in
		/// HKEY_CURRENT_USER.
		/// </summary>
		private const string RegistryRoot = @"Software\SytaTor\Wizards";

		/// <summary>
		/// When set by a derived form, settings are loaded in OnLoad and saved in OnFormClosed, but
		/// only for a wizard that has a name.
		/// </summary>
		protected bool useRegistrySaving;

		private readonly Label captionLabel;
		private readonly Label descriptionLabel;
		private readonly PictureBox headerPicture;
		private readonly Panel pageHost;
		private readonly Button previousButton;
		private readonly Button nextButton;
		private readonly Button finishButton;
		private readonly Button cancelButton;
		private readonly Button helpButton;
		/// <summary>
		/// Indices of pages left by Next or by the start of execution; Back and ShowInputAgain pop
		/// them.
		/// </summary>
		private readonly Stack<int> history = new Stack<int>();
		/// <summary>
		/// Pages made so far, keyed by their index in pages.
		/// </summary>
		private readonly Dictionary<int, WizardPage> created = new Dictionary<int, WizardPage>();

		private WizardBase wizard;
		private IList<WizardPageInfo> pages = new List<WizardPageInfo>();
		private string actionText;
		private bool allowBackOut;
		/// <summary>
		/// Bits of WizardButtons turned off through SetButtonsState; UpdateButtons respects them,
		/// and ShowResult clears them.
		/// </summary>
		private WizardButtons disabled;
		/// <summary>
		/// -1 until the first page is shown.
		/// </summary>
		private int current = -1;
		/// <summary>
		/// Set by ShowResult; afterwards Next does nothing and Finish closes the form.
		/// </summary>
		private bool done;
		/// <summary>
		/// True only while SaveState runs, so that UpdateButtons calls made then skip
		/// IsPageValidNow.
		/// </summary>
		private bool saving;

		public WizardForm()
		{
			Size = new Size(640, 480);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			Panel header = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = SystemColors.Window, Name = "pnHeader" };
			headerPicture = new PictureBox { Dock = DockStyle.Right, Width = 64, SizeMode = PictureBoxSizeMode.CenterImage, Name = "pbHeader" };
			captionLabel = new Label { Location = new Point(12, 10), AutoSize = true, Font = new Font(Font, FontStyle.Bold), Name = "lbCaption" };
			descriptionLabel = new Label { Location = new Point(24, 34), AutoSize = true, Name = "lbDescription" };
			header.Controls.Add(headerPicture);
			header.Controls.Add(captionLabel);
			header.Controls.Add(descriptionLabel);

			// Right-to-left flow places the first added button, Cancel, at the right edge, giving
			// Help, Back, Next, Finish, Cancel from left to right.
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6), Name = "pnButtons" };
			cancelButton = new Button { Text = "Cancel", Name = "btCancel" };
			finishButton = new Button { Text = "Finish", Name = "btFinish" };
			nextButton = new Button { Text = "Next >", Name = "btNext" };
			previousButton = new Button { Text = "< Back", Name = "btPrevious" };
			helpButton = new Button { Text = "Help", Name = "btHelp", Enabled = false };
			buttons.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, previousButton, helpButton });

			pageHost = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8), Name = "pnPage" };

			// The Fill panel is added first so that the header and button bars are docked before
			// it and the page gets the remaining space.
			Controls.Add(pageHost);
			Controls.Add(buttons);
			Controls.Add(header);

			previousButton.Click += (sender, e) => GoBack();
			nextButton.Click += (sender, e) => GoNext();
			finishButton.Click += (sender, e) => Finish();
			cancelButton.Click += (sender, e) => wizard.AbortNow(false);
			// Setting CancelButton makes Esc trigger the Cancel button.
			CancelButton = cancelButton;
		}

		public Image HeaderImage
		{
			get { return headerPicture.Image; }
			set { headerPicture.Image = value; }
		}

		/// <summary>
		/// The page shown; null before the form is shown.
		/// </summary>
		public WizardPage CurrentPage
		{
			get { return current >= 0 && created.ContainsKey(current) ? created[current] : null; }
		}

		public string CurrentPageKey
		{
			get { return current >= 0 ? pages[current].Key : null; }
		}

		internal void Initialize(WizardBase wizard, IList<WizardPageInfo> pages, string actionText, bool allowBackOut, bool needsNavigationButtons)
		{
			this.wizard = wizard;
			this.pages = pages;
			this.actionText = actionText;
			this.allowBackOut = allowBackOut;
			Text = wizard.Caption;
			FormBorderStyle = wizard.Sizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
			// The minimum size is the current size plus the wizard's correction; for example,
			// 640x480 with a correction of (0, -40) gives 640x440.
			MinimumSize = new Size(Width + wizard.MinimalSizeCorrection.X, Height + wizard.MinimalSizeCorrection.Y);
			previousButton.Visible = nextButton.Visible = needsNavigationButtons;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Loaded before base.OnLoad, so Load event handlers already see the restored size.
			if (useRegistrySaving && wizard != null && !string.IsNullOrEmpty(wizard.Name))
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryRoot + "\\" + wizard.Name))
				{
					LoadRegistryAdditionalInfo(key);
				}
			}
			base.OnLoad(e);
			// NextPage(-1) gives the first input page the wizard allows; if there is none, no page
			// is shown.
			int first = NextPage(-1);
			if (first >= 0)
			{
				ShowPage(first, true);
			}
			// Posted rather than called, so OnFormReady runs after loading has finished.
			BeginInvoke(new Action(wizard.OnFormReady));
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (useRegistrySaving && wizard != null && !string.IsNullOrEmpty(wizard.Name))
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryRoot + "\\" + wizard.Name))
				{
					SaveRegistryAdditionalInfo(key);
				}
			}
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Saves the form's settings; a derived form adds its own after the base.
		/// </summary>
		protected virtual void SaveRegistryAdditionalInfo(RegistryKey key)
		{
			key.SetValue("Width", Width);
			key.SetValue("Height", Height);
		}

		protected virtual void LoadRegistryAdditionalInfo(RegistryKey key)
		{
			object width = key.GetValue("Width"), height = key.GetValue("Height");
			// Both values must be stored as integers, as SaveRegistryAdditionalInfo writes them;
			// otherwise the default size is kept.
			if (width is int && height is int)
			{
				Size = new Size((int)width, (int)height);
			}
		}

		private static bool IsInputPage(Type type)
		{
			return !typeof(ProgressPage).IsAssignableFrom(type) && !typeof(FinishPage).IsAssignableFrom(type);
		}

		/// <summary>
		/// The next input page after the index that the wizard lets show; -1 when there is none.
		/// </summary>
		private int NextPage(int index)
		{
			// Example: pages A, B, Progress, Finish with index 0. If the wizard refuses B, the
			// loop reaches Progress and returns -1, so Next starts execution. CanShowPageNow
			// receives the key of the page being left (null at the start) and the candidate key.
			for (int i = index + 1; i < pages.Count; i++)
			{
				if (!IsInputPage(pages[i].PageType))
				{
					return -1;
				}
				if (wizard.CanShowPageNow(index >= 0 ? pages[index].Key : null, pages[i].Key))
				{
					return i;
				}
			}
			return -1;
		}

		private int IndexOf<T>()
		{
			for (int i = 0; i < pages.Count; i++)
			{
				// Returns the first page whose type is T or derives from T.
				if (typeof(T).IsAssignableFrom(pages[i].PageType))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The page of the key if it has been made; null otherwise.
		/// </summary>
		internal WizardPage FindPage(string key)
		{
			for (int i = 0; i < pages.Count; i++)
			{
				WizardPage page;
				if (pages[i].Key == key && created.TryGetValue(i, out page))
				{
					return page;
				}
			}
			return null;
		}

		/// <summary>
		/// Closes the form as cancelled.
		/// </summary>
		internal void CloseAborted()
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private WizardPage GetPage(int index)
		{
			WizardPage page;
			if (!created.TryGetValue(index, out page))
			{
				// Each page type needs a public constructor that takes the wizard, as FinishPage
				// has.
				page = (WizardPage)Activator.CreateInstance(pages[index].PageType, wizard);
				page.Form = this;
				created[index] = page;
			}
			return page;
		}

		private void ShowPage(int index, bool forward)
		{
			WizardPage page = GetPage(index);
			// current is set before LoadState and UpdateButtons run, so both see the new page.
			current = index;
			pageHost.SuspendLayout();
			pageHost.Controls.Clear();
			pageHost.Controls.Add(page);
			pageHost.ResumeLayout();
			// The form grows to give the page the room it needs.
			Size room = pageHost.ClientSize - pageHost.Padding.Size;
			// The form only grows, never shrinks. For example, room of 600x300 and a page minimum
			// of 600x350 adds 0x50 to the form.
			Size += new Size(Math.Max(0, page.MinimumSize.Width - room.Width), Math.Max(0, page.MinimumSize.Height - room.Height));
			captionLabel.Text = pages[index].Caption ?? string.Empty;
			descriptionLabel.Text = pages[index].Description ?? string.Empty;
			// forward tells the page whether it was reached by Next (true) or by Back (false).
			page.LoadState(forward);
			UpdateButtons();
		}

		private void GoNext()
		{
			if (current < 0 || wizard.IsExecuting || done)
			{
				return;
			}
			SaveCurrentPage();
			// Validation runs after SaveState so the wizard checks the stored values; if the page
			// is invalid, it stays shown.
			if (!wizard.IsPageValidNow(pages[current].Key))
			{
				return;
			}
			int next = NextPage(current);
			if (next >= 0)
			{
				history.Push(current);
				ShowPage(next, true);
			}
			else
			{
				// When no further input page may be shown, Next starts execution instead of
				// moving.
				wizard.StartExecution();
			}
		}

		/// <summary>
		/// Goes back to the page shown before the current one.
		/// </summary>
		internal void ShowPreviousPage()
		{
			GoBack();
		}

		private void GoBack()
		{
			if (history.Count == 0 || wizard.IsExecuting)
			{
				return;
			}
			SaveCurrentPage();
			ShowPage(history.Pop(), false);
		}

		/// <summary>
		/// Has the page being left store what it edits; the buttons it sets meanwhile do not ask
		/// the page's checks (a check may ask the user), which Next asks once the page is saved.
		/// </summary>
		private void SaveCurrentPage()
		{
			WizardPage page = CurrentPage;
			if (page != null)
			{
				saving = true;
				try
				{
					page.SaveState();
				}
				finally
				{
					// Cleared in finally so that an exception from SaveState does not leave button
					// updates skipping validation.
					saving = false;
				}
			}
		}

		private void Finish()
		{
			// Once the result is shown, or on a progress or finish page, Finish just closes with
			// OK. Otherwise it saves the page and starts execution.
			if (done || current < 0 || !IsInputPage(pages[current].PageType))
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			SaveCurrentPage();
			wizard.StartExecution();
		}

		/// <summary>
		/// Enables Back, Next and Finish from the state of the page and the wizard; a button
		/// disabled by SetButtonsState stays disabled.
		/// </summary>
		internal void UpdateButtons()
		{
			bool input = current >= 0 && IsInputPage(pages[current].PageType);
			WizardPage page = CurrentPage;
			bool pageValid = input && page != null && page.CanContinueNow && (saving || wizard.IsPageValidNow(pages[current].Key));
			bool hasNext = input && NextPage(current) >= 0;
			// On the last input page the action text replaces "Next >", unless no action text was
			// given.
			nextButton.Text = hasNext || string.IsNullOrEmpty(actionText) ? "Next >" : actionText;
			previousButton.Enabled = Allowed(WizardButtons.Previous) && input && history.Count > 0 && !wizard.IsExecuting && wizard.NavigationAllowed;
			nextButton.Enabled = Allowed(WizardButtons.Next) && pageValid && !wizard.IsExecuting && wizard.NavigationAllowed && (hasNext || wizard.CanExecute);
			// After the result is shown, Finish is enabled whatever state the page and wizard are
			// in.
			finishButton.Enabled = Allowed(WizardButtons.Finish) && (done || (pageValid && !wizard.IsExecuting && wizard.CanExecute));
			cancelButton.Enabled = Allowed(WizardButtons.Cancel);
		}

		private bool Allowed(WizardButtons button)
		{
			// Bit test on WizardButtons; for example, with Next and Finish disabled, Previous is
			// still allowed.
			return (disabled & button) == 0;
		}

		internal void SetButtonsState(WizardButtons buttons, bool enabled)
		{
			if (InvokeRequired)
			{
				// Calls from other threads are queued to the UI thread, so the change takes effect
				// later, not before this method returns.
				BeginInvoke(new Action<WizardButtons, bool>(SetButtonsState), buttons, enabled);
				return;
			}
			// Disabling ORs the bits in, enabling masks them out; the Help bit only drives the
			// Help button below.
			disabled = enabled ? disabled & ~buttons : disabled | buttons;
			UpdateButtons();
			if ((buttons & WizardButtons.Help) != 0)
			{
				helpButton.Enabled = enabled;
			}
		}

		internal void ShowProgressPage()
		{
			int index = IndexOf<ProgressPage>();
			if (index >= 0)
			{
				// The input page is pushed so that ShowInputAgain can return to it; if there is no
				// progress page, only the buttons are updated.
				if (current >= 0 && IsInputPage(pages[current].PageType))
				{
					history.Push(current);
				}
				ShowPage(index, true);
			}
			UpdateButtons();
		}

		internal void ShowProgress(int progress, string text)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<int, string>(ShowProgress), progress, text);
				return;
			}
			// Ignored unless the progress page is the one showing.
			ProgressPage page = CurrentPage as ProgressPage;
			if (page != null)
			{
				page.SetProgress(progress, text);
			}
		}

		internal void ShowResult(WizardResult result, bool close)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<WizardResult, bool>(ShowResult), result, close);
				return;
			}
			// done and the cleared button mask take effect both for an immediate close and for the
			// finish page.
			done = true;
			disabled = WizardButtons.None;
			if (close)
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			int index = IndexOf<FinishPage>();
			if (index >= 0)
			{
				ShowPage(index, true);
				((FinishPage)CurrentPage).ShowResult(result);
			}
			// Because done is now true, this button closes the form.
			finishButton.Text = "Close";
			UpdateButtons();
		}

		internal void ShowInputAgain()
		{
			done = false;
			// Returns to the most recently pushed page with forward false and clears done, so the
			// input pages can be used again.
			if (history.Count > 0)
			{
				ShowPage(history.Pop(), false);
			}
			UpdateButtons();
		}
	}
}

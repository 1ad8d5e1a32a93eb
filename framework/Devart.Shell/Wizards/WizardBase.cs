using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// A wizard: pages registered by RegisterPages, shown in a WizardForm by Execute. Going on from
	/// the last page before a ProgressPage (or Finish on an input page) executes the wizard
	/// (DoExecuteInternal), which reports OnProgress and ends with OnExecutionDone; the form then
	/// shows the FinishPage with the wizard's result. Execute returns that result.
	/// </summary>
	public abstract class WizardBase : IWizard, IDisposable
	{
		protected string actionText;
		protected bool allowBackOut = true;
		protected bool needsNavigationButtons = true;
		protected WizardResult wizardResult = new WizardResult();

		private readonly List<WizardPageInfo> pages = new List<WizardPageInfo>();
		private WizardForm form;
		private bool executeOnShow;
		private bool finishedOnce;

		public string Name { get; set; }

		public string Caption { get; set; }

		public Image HeaderImage { get; set; }

		/// <summary>
		/// The image repository's id of the header image, used when HeaderImage is not set.
		/// </summary>
		public int? HeaderImageId { get; set; }

		/// <summary>
		/// When set, Execute runs the wizard at once, without its input pages.
		/// </summary>
		public bool ImmediateExecution { get; set; }

		/// <summary>
		/// True when the wizard gates moving between its input pages with AllowNavigation.
		/// </summary>
		public virtual bool IsNavigationSupported
		{
			get { return false; }
		}

		/// <summary>
		/// Whether Back and Next may be used now (asked only when IsNavigationSupported).
		/// </summary>
		protected virtual bool AllowNavigation
		{
			get { return true; }
		}

		/// <summary>
		/// Added to the minimal size of the wizard's form (for pages that need more room).
		/// </summary>
		public Point MinimalSizeCorrection { get; set; }

		/// <summary>
		/// Whether the user may resize the wizard's form.
		/// </summary>
		public virtual bool Sizable
		{
			get { return true; }
		}

		/// <summary>
		/// The wizard's form while it is shown; null before and after.
		/// </summary>
		public IWin32Window Window
		{
			get { return form; }
		}

		/// <summary>
		/// True while the wizard executes.
		/// </summary>
		public bool IsExecuting { get; private set; }

		/// <summary>
		/// Shows the wizard and returns its result once its form is closed.
		/// </summary>
		public WizardResult Execute()
		{
			pages.Clear();
			RegisterPages();
			using (WizardForm wizardForm = CreateWizardForm())
			{
				form = wizardForm;
				if (HeaderImage != null)
				{
					wizardForm.HeaderImage = HeaderImage;
				}
				else if (HeaderImageId.HasValue && ServiceManager.Images != null)
				{
					wizardForm.HeaderImage = ServiceManager.Images.GetImage(HeaderImageId.Value);
				}
				wizardForm.Initialize(this, pages, actionText, allowBackOut, needsNavigationButtons);
				if (ImmediateExecution)
				{
					DoExecute();
				}
				wizardForm.ShowDialog(ServiceManager.MainWindow);
			}
			form = null;
			if (wizardResult.State == WizardResultState.None && !finishedOnce)
			{
				wizardResult.State = WizardResultState.Cancel;
			}
			return wizardResult;
		}

		void IWizard.Execute()
		{
			Execute();
		}

		/// <summary>
		/// Called by the form once it is loaded and shows its first page.
		/// </summary>
		internal void OnFormReady()
		{
			if (executeOnShow)
			{
				executeOnShow = false;
				StartExecution();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Called when the user cancels the wizard; closes its form. Overrides may ask first and
		/// return without calling the base to keep the wizard open.
		/// </summary>
		protected virtual void Abort(bool force)
		{
			if (form != null)
			{
				form.CloseAborted();
			}
		}

		/// <summary>
		/// Called before the execution starts; false keeps the wizard on its input pages.
		/// </summary>
		protected virtual bool PreExecute()
		{
			return true;
		}

		/// <summary>
		/// Called once the execution is done, with whether it succeeded.
		/// </summary>
		protected virtual void AfterWork(bool success)
		{
		}

		/// <summary>
		/// The page of the key once the form has made it; null otherwise.
		/// </summary>
		protected WizardPage GetPage(string pageKey)
		{
			return form != null ? form.FindPage(pageKey) : null;
		}

		internal void AbortNow(bool force)
		{
			Abort(force);
		}

		internal bool NavigationAllowed
		{
			get { return (!IsNavigationSupported || AllowNavigation) && navigationPanelEnabled; }
		}

		private bool navigationPanelEnabled = true;

		/// <summary>
		/// Whether the user may move between the pages (Back, Next); a wizard switches it off while
		/// it works.
		/// </summary>
		public bool NavigationPanelEnabled
		{
			get { return navigationPanelEnabled; }
			set
			{
				navigationPanelEnabled = value;
				UpdatePages();
			}
		}

		/// <summary>
		/// Shows the buttons again from the state of the current page.
		/// </summary>
		public void UpdatePages()
		{
			if (form == null || form.IsDisposed)
			{
				return;
			}
			if (form.InvokeRequired)
			{
				form.BeginInvoke(new Action(form.UpdateButtons));
				return;
			}
			form.UpdateButtons();
		}

		protected virtual WizardForm CreateWizardForm()
		{
			return new WizardForm();
		}

		protected abstract void RegisterPages();

		/// <param name="pageType">A WizardPage with a constructor that takes the wizard.</param>
		protected void RegisterPage(Type pageType, string key, string caption, string description, string helpKeyword)
		{
			pages.Add(new WizardPageInfo(pageType, key, caption, description, helpKeyword));
		}

		/// <summary>
		/// True when DoExecuteInternal returns before its work is done (it ends with
		/// OnExecutionDone).
		/// </summary>
		protected virtual bool IsAsynchronous
		{
			get { return false; }
		}

		/// <summary>
		/// Does the wizard's work; ends with OnExecutionDone.
		/// </summary>
		protected abstract void DoExecuteInternal();

		/// <summary>
		/// Executes the wizard as soon as its form is shown (at once when it is shown already),
		/// without its input pages.
		/// </summary>
		protected void DoExecute()
		{
			if (form != null && form.Visible)
			{
				StartExecution();
			}
			else
			{
				executeOnShow = true;
			}
		}

		protected virtual bool CanShowPage(bool wasFinishedAtLeastOnce, string pageKey, string nextPageKey)
		{
			return true;
		}

		protected virtual bool IsPageValid(string pageKey)
		{
			return true;
		}

		protected virtual bool IsWizardValid()
		{
			return true;
		}

		protected virtual bool CanExecuteNow()
		{
			return IsWizardValid();
		}

		/// <summary>
		/// The page's place in the wizard's sequence (for usage statistics).
		/// </summary>
		protected virtual UISequenceSteps GetUISequenceStep(string pageKey)
		{
			return UISequenceSteps.None;
		}

		public virtual bool IsPropertySupported(string key)
		{
			return false;
		}

		public virtual object GetProperty(string key)
		{
			return null;
		}

		public virtual void SetProperty(string key, object val)
		{
		}

		/// <summary>
		/// The page shown; null before the form is shown.
		/// </summary>
		public WizardPage CurrentPage
		{
			get { return form != null ? form.CurrentPage : null; }
		}

		/// <summary>
		/// The key of the page shown; null before the form is shown.
		/// </summary>
		protected string CurrentPageId
		{
			get { return form != null ? form.CurrentPageKey : null; }
		}

		/// <summary>
		/// Goes back to the page shown before the current one (e.g. when a page cannot load).
		/// </summary>
		public void PrevPage()
		{
			if (form != null)
			{
				form.ShowPreviousPage();
			}
		}

		protected void SetButtonsState(WizardButtons buttons, bool enabled)
		{
			if (form != null)
			{
				form.SetButtonsState(buttons, enabled);
			}
		}

		protected void OnExecutionBegun(EventArgs e)
		{
			if (form != null)
			{
				form.SetButtonsState(WizardButtons.Previous | WizardButtons.Next, false);
			}
		}

		protected void OnProgress(WizardProgressEventArgs e)
		{
			if (form != null)
			{
				form.ShowProgress(e.Progress, e.Text);
			}
		}

		/// <summary>
		/// Ends the execution: the form shows the finish page with the result, or closes when the
		/// execution succeeded and asks to close it.
		/// </summary>
		protected void OnExecutionDone(WizardExecutionDoneEventArgs e)
		{
			IsExecuting = false;
			finishedOnce = true;
			if (e.Exception != null && wizardResult.State == WizardResultState.None)
			{
				wizardResult.State = WizardResultState.Error;
				wizardResult.Description = e.Exception.Message;
			}
			AfterWork(e.Exception == null && wizardResult.State != WizardResultState.Error);
			if (form != null)
			{
				form.ShowResult(wizardResult, e.CloseFinishPage && wizardResult.State == WizardResultState.Successful);
			}
		}

		/// <summary>
		/// Returns to the input pages after a failed execution so that the user can try again.
		/// </summary>
		protected void ExecuteAgain()
		{
			IsExecuting = false;
			if (form != null)
			{
				form.ShowInputAgain();
			}
		}

		/// <summary>
		/// A Yes/No question over the wizard's form; true for Yes.
		/// </summary>
		protected bool AskQuestion(string question)
		{
			IMessagesService messages = ServiceManager.Messages;
			if (messages != null)
			{
				return messages.AskQuestion(form, question);
			}
			return MessageBox.Show(form, question, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		internal bool CanShowPageNow(string pageKey, string nextPageKey)
		{
			return CanShowPage(finishedOnce, pageKey, nextPageKey);
		}

		internal bool IsPageValidNow(string pageKey)
		{
			return IsPageValid(pageKey);
		}

		/// <summary>
		/// True when the wizard decides apart whether its input lets it execute (CanExecuteNow, for
		/// the buttons) and whether it may execute now (IsWizardValid, asked when execution starts);
		/// by default CanExecuteNow is IsWizardValid itself.
		/// </summary>
		private bool ChecksValidityApart
		{
			get
			{
				System.Reflection.MethodInfo method = GetType().GetMethod("CanExecuteNow", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				return method != null && method.DeclaringType != typeof(WizardBase);
			}
		}

		internal bool CanExecute
		{
			get { return CanExecuteNow(); }
		}

		/// <summary>
		/// Shows the progress page and runs DoExecuteInternal (when CanExecuteNow holds, or, for a
		/// wizard that decides apart, IsWizardValid: it may note a request it cannot run yet).
		/// </summary>
		internal void StartExecution()
		{
			if (IsExecuting || (ChecksValidityApart ? !IsWizardValid() : !CanExecuteNow()) || !PreExecute())
			{
				return;
			}
			IsExecuting = true;
			wizardResult = new WizardResult();
			if (form != null)
			{
				form.ShowProgressPage();
			}
			try
			{
				DoExecuteInternal();
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(this, ex);
				OnExecutionDone(new WizardExecutionDoneEventArgs(ex, false));
			}
		}
	}
}

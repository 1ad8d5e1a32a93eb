/*
 * Wraps one trace view type as a wizard page. The constructor creates the view, gives it the
 * wizard's shared TraceModel and fills the page with it, so the wizard finds the view as the
 * page's first control. Entering the page calls the view's OnEnter unless the model is busy;
 * leaving it calls OnLeave.
 */
using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    internal class TraceWizardPage<TView> : WizardPage where TView : UserControl, IWizardActionPage, new()
    {
        private readonly TView _view;

        public TraceWizardPage(IWizard wizard) : base(wizard)
        {
            SuspendLayout();
            TView view = Activator.CreateInstance<TView>();
            // The cast throws unless the owning wizard is a TraceProfilerWizard.
            view.TraceModel = ((TraceProfilerWizard)Wizard).Presenter;
            view.Dock = DockStyle.Fill;
            _view = view;
            Controls.Add(_view);
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _view.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void LoadStateInternal(bool firstLoad)
        {
            if (!((TraceProfilerWizard)Wizard).Presenter.IsBusy)
            {
                _view.OnEnter();
            }
        }

        public override void SaveState()
        {
            _view.OnLeave();
        }
    }
}

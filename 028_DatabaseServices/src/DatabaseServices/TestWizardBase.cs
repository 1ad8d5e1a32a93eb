/*
 * Base for the test wizards. It builds a FinishPageForm as the wizard form and keeps a reference
 * to it, so subclasses can read the user's close-finish-page choice when execution ends. That
 * choice is exposed as two wizard properties: the visible flag is always true, and the checked
 * flag reads and writes the form's stored value. Any other key goes to the base class.
 */
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Wizards;

namespace DatabaseServices
{
    internal abstract class TestWizardBase : SytaTorWizard
    {

        private FinishPageForm finishPage;

        protected TestWizardBase()
          : base(ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId))
        {

        }

        /// <summary>
        /// Returns null until CreateWizardForm has run, so the property accessors below depend on
        /// the form having been created.
        /// </summary>
        internal FinishPageForm GetFinishPage() => this.finishPage;

        private void SetFinishPage(FinishPageForm form) => this.finishPage = form;

        protected override WizardForm CreateWizardForm()
        {
            FinishPageForm form;
            this.SetFinishPage(form = new FinishPageForm());
            return form;
        }

        public override bool IsPropertySupported(string key) => !(key == "WizardPropertyVisibleShowFinishPage") && !(key == "WizardPropertyCheckedShowFinishPage") ? base.IsPropertySupported(key) : true;

        public override object GetProperty(string key)
        {
            switch (key)
            {
                case "WizardPropertyCheckedShowFinishPage":
                    return (object)this.GetFinishPage().GetCloseFinishPage();
                case "WizardPropertyVisibleShowFinishPage":
                    return (object)true;
                default:
                    return base.GetProperty(key);
            }
        }

        public override void SetProperty(string key, object val)
        {
            if (key != "WizardPropertyCheckedShowFinishPage")
                base.SetProperty(key, val);
            else
                this.GetFinishPage().SetCloseFinishPage((bool)val);
        }
    }
}

/*
 * Wizard form that carries a flag for closing the finish page automatically and keeps it in the
 * registry with the form's other saved settings. The flag is saved as the text of a boolean under
 * CloseFinishPageProperty, a missing value loads as false, and the base save or load runs after
 * the flag.
 */
using Devart.Shell;
using Devart.Shell.Wizards;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DatabaseServices
{
   internal class FinishPageForm : WizardForm
   {
      private bool closeFinishPage;

      public FinishPageForm()
      {
         this.SetCloseFinishPage(false);
         this.HeaderImage = ServiceManager.Images.GetImage(10413, 48, 48);
         this.useRegistrySaving = true;
      }

      public bool GetCloseFinishPage() => this.closeFinishPage;

      public void SetCloseFinishPage(bool value) => this.closeFinishPage = value;

      protected override void SaveRegistryAdditionalInfo(RegistryKey key)
      {
         key.SetValue("CloseFinishPageProperty", (object)this.GetCloseFinishPage().ToString());
         base.SaveRegistryAdditionalInfo(key);
      }

      protected override void LoadRegistryAdditionalInfo(RegistryKey key)
      {
         this.SetCloseFinishPage(bool.Parse(key.GetValue("CloseFinishPageProperty", (object)"False").ToString()));
         base.LoadRegistryAdditionalInfo(key);
      }
   }
}

/*
 * Options page that edits the SqlIndexManagerOptions group through an embedded
 * IndexManagerOptionsControl. Loading opens an edit of the group and fills the control. Applying
 * writes the control back and commits the edit, while discarding ends it without committing, so
 * LoadToControls must run before either.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
  using System.Windows.Forms;
  using Devart.SytaTor.Common.SqlServer;
  using Devart.SytaTor.IndexManager;
  using Devart.Shell;
  using IndexManagement;
  using Devart.Shell.UI.Forms.Options;

  [IndexManagerOptionPageCategory]
  [OptionPage(Id = "IndexManagerGeneralPage", Name = "General", Resource = typeof(GlossaryRes), Category = "IndexManager", Feature = "IndexManager")]
  internal class IndexManagerGeneralOptionPage : OptionPage
  {
    private readonly IndexManagerOptionsControl optionsControl;

    public IndexManagerGeneralOptionPage()
    {
      this.Name = "IndexManagerGeneralPage";
      this.Margin = new Padding(4, 0, 0, 0);
      var control = new IndexManagerOptionsControl
      {
        Name = "optionsControl"
      };
      this.optionsControl = control;
      this.Controls.Add(optionsControl);
      return;
    }

    public override bool CanResetPageDefaults
    {
      get
      {
        return true;
      }
    }

    public override bool CustomResetPageDefault
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Must match the group name passed to StartEditGroup and FinishEditGroup below.
    /// </summary>
    public override string OptionGroupId
    {
      get
      {
        return "SqlIndexManagerOptions";
      }
    }

    public override string HelpKeyword
    {
      get
      {
        return IndexManagerHelpKeywords.GeneralOptions;
      }
    }

    public override void LoadToControls()
    {
      base.LoadToControls();
      // The group is cast to IndexManagerOptions, so a group of any other type throws
      // InvalidCastException here.
      var options = (IndexManagerOptions)ServiceManager.Options.StartEditGroup("SqlIndexManagerOptions");
      this.optionsControl.LoadOptions(options, false);
      return;
    }

    public override void ApplyChanges()
    {
      base.ApplyChanges();
      // Control values are copied into the edited options before the edit is finished with true;
      // otherwise the commit would not include them.
      this.optionsControl.ApplyControlsToOptions();
      ServiceManager.Options.FinishEditGroup("SqlIndexManagerOptions", true);
      return;
    }

    public override void DiscardChanges()
    {
      base.DiscardChanges();
      ServiceManager.Options.FinishEditGroup("SqlIndexManagerOptions", false);
      return;
    }

    public override void ResetPageToDefault(IOptionGroup optionGroup)
    {
      // Defaults are set on the group first so that the control is reloaded from the reset values.
      optionGroup.SetDefaults();
      base.ResetPageToDefault(optionGroup);
      this.optionsControl.LoadOptions((IndexManagerOptions)optionGroup, false);
      return;
    }
  }
}

/*
 * An options-dialog page that edits the "SqlIndexManagerOptions" group through a hosted
 * IndexManagerOptionsControl. LoadToControls opens an edit session on the group and fills the
 * control from it. ApplyChanges writes the control's values back and ends the session with commit,
 * while DiscardChanges ends it without commit. ResetPageToDefault restores the group's defaults
 * and reloads the control.
 */
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.IndexManager;
using Devart.Shell;
using Devart.Shell.UI.Forms.Options;

namespace IndexManagement
{
    [IndexManagerOptionPageCategory]
    [OptionPage(Id = "IndexManagerGeneralPage", Name = "General", Resource = typeof(GlossaryRes), Category = "IndexManager", Feature = "IndexManager")]
    internal class IndexManagerOptionPage : OptionPage
    {
        private readonly IndexManagerOptionsControl optionsControl;

        public IndexManagerOptionPage()
        {
            base.Name = "IndexManagerGeneralPage";
            base.Margin = new global::System.Windows.Forms.Padding(4, 0, 0, 0);
            IndexManagerOptionsControl control = new IndexManagerOptionsControl();
            control.Name = "optionsControl";
            optionsControl = control;
            base.Controls.Add(optionsControl);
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
                return HelpKeywordRegistry.OptionsFormKey;
            }
        }

        public override void LoadToControls()
        {
            base.LoadToControls();
            // StartEditGroup begins the session that ApplyChanges or DiscardChanges later ends
            // through FinishEditGroup; the name must match OptionGroupId and the OptionGroup
            // attribute on IndexManagerOptions.
            IndexManagerOptions options = (IndexManagerOptions)ServiceManager.Options.StartEditGroup("SqlIndexManagerOptions");
            optionsControl.LoadOptions(options, false);
        }

        public override void ApplyChanges()
        {
            base.ApplyChanges();
            // The control must push its values before FinishEditGroup commits, or the commit would
            // keep the values that were loaded.
            optionsControl.ApplyControlsToOptions();
            ServiceManager.Options.FinishEditGroup("SqlIndexManagerOptions", true);
        }

        public override void DiscardChanges()
        {
            base.DiscardChanges();
            ServiceManager.Options.FinishEditGroup("SqlIndexManagerOptions", false);
        }

        public override void ResetPageToDefault(IOptionGroup optionGroup)
        {
            // Defaults are applied to the group before the base call and the control reload, so
            // the control shows the reset values.
            optionGroup.SetDefaults();
            base.ResetPageToDefault(optionGroup);
            optionsControl.LoadOptions((IndexManagerOptions)optionGroup, false);
        }
    }
}

/*
 * Declares the SQL Server profiler's option pages and the user-settings providers that go with
 * them, all registered through attributes under the "SqlProfiler" category and the
 * "QueryProfilerModule" feature. The general page extends the shared profiler options control with
 * two check boxes that are loaded from and saved to the "ProfilerFreeQueryPlanCache" and
 * "ProfilerRemoveCleanBuffers" values of its option group. The page-setup page, the print page and
 * the print settings provider all use the same "ProfilerPageSettings" key. The check boxes are
 * created in FillProfilerPane, so that method has to run before LoadToControls or ApplyChanges
 * touch them.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Diagramming;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;

namespace Devart.SytaTor
{
    [SqlProfilerOptionPageCategory, OptionPage(Id = "ProfilerGeneral", Name = "General", Resource = typeof (GlossaryRes), Category = "SqlProfiler",
        Feature = "QueryProfilerModule")]
    internal class MsSqlProfilerOptionsControl : SqlProfilerOptionsControl
    {
        public MsSqlProfilerOptionsControl() : base("SqlProfiler")
        {
        }

        protected override void FillProfilerPane(DTableLayoutPanel panel)
        {
            // Two rows are added before the base fills the panel, and the new check boxes go into
            // column 0 at rows 3 and 4; changing what the base lays out may require these row
            // numbers to change too.
            panel.RowCount += 2;
            base.FillProfilerPane(panel);
            chkFreeQueryPlanCache = new DCheckEdit
            {
                Name = "chkFreeQueryPlanCache",
                Text = MsSqlRes.MsSqlProfilerOptionsControl_chkFreeQueryPlanCache_Text
            };
            // Paddings.Indent wraps the check box with a left anchor and an indent level of 1
            // before it is placed in the table cell.
            panel.Controls.Add(
                Paddings.Indent(chkFreeQueryPlanCache, AnchorStyles.Left, 1), 0, 3);
            chkRemoveCleanBuffers = new DCheckEdit
            {
                Name = "chkRemoveCleanBuffers",
                Text = MsSqlRes.MsSqlProfilerOptionsControl_chkRemoveCleanBuffers_Text
            };
            panel.Controls.Add(
                Paddings.Indent(chkRemoveCleanBuffers, AnchorStyles.Left, 1), 0, 4);
        }

        public override void LoadToControls()
        {
            base.LoadToControls();
            // The stored values are objects, so Convert.ToBoolean turns them into booleans; a null
            // value reads as false.
            chkFreeQueryPlanCache.Checked = Convert.ToBoolean(OptionGroup.GetValue("ProfilerFreeQueryPlanCache"));
            chkRemoveCleanBuffers.Checked = Convert.ToBoolean(OptionGroup.GetValue("ProfilerRemoveCleanBuffers"));
        }

        public override void ApplyChanges()
        {
            // The page writes its own two values into the option group before the base applies its
            // changes, so the base runs with these values already set.
            OptionGroup.SetValue("ProfilerFreeQueryPlanCache", chkFreeQueryPlanCache.Checked);
            OptionGroup.SetValue("ProfilerRemoveCleanBuffers", chkRemoveCleanBuffers.Checked);
            base.ApplyChanges();
        }

        /// <summary>
        /// Stays null until FillProfilerPane has run.
        /// </summary>
        private Windows.Forms.XtraEditors.DCheckEdit chkFreeQueryPlanCache;
        private Windows.Forms.XtraEditors.DCheckEdit chkRemoveCleanBuffers;
    }

    /// <summary>
    /// Has no body and works only through its attributes, which expose the "SqlProfiler" settings
    /// as a user-settings entry with a name and description taken from CommonServicesSR.
    /// </summary>
    [SqlProfilerUserSettingsCategoryAttribute]
    [OptionsUserSettingsCategory, UserSettingsProvider(Feature = "QueryProfilerModule")]
    [UserSettingsOption("SqlProfiler",
         Category = "SqlProfiler", Name = "UserSettings_ProfilerGeneral", Description = "UserSettings_ProfilerGeneralDescription", Resource = typeof (CommonServicesSR))]
    internal class SqlProfilerGeneralUserSettingsProvider : UserSettingsProvider
    {
    }

    [SqlProfilerOptionPageCategory, OptionPage(Id = "Page", Name = "PageOptions", Resource = typeof (DiagrammingSR), Category = "SqlProfiler",
        Feature = "QueryProfilerModule")]
    internal class SqlProfilerPageOptionsPage : OptionsPagePage
    {
        /// <summary>
        /// "ProfilerPageSettings" is the option-group name that the print page and the print
        /// settings provider also pass, so all three share one set of page settings.
        /// </summary>
        public SqlProfilerPageOptionsPage() : base("ProfilerPageSettings")
        {
        }

        public override string HelpKeyword
        {
            get { return DbHelpKeywords.OptionsProfilerPage; }
        }
    }

    [SqlProfilerUserSettingsCategoryAttribute]
    [OptionsUserSettingsCategory, UserSettingsProvider(Feature = "QueryProfilerModule")]
    [UserSettingsOption("ProfilerPageSettings",
         Category = "SqlProfiler", Name = "UserSettings_ProfilerPrint", Description = "UserSettings_ProfilerPrintDescription", Resource = typeof (CommonServicesSR))]
    internal class SqlProfilerPrintUserSettingsProvider : UserSettingsProvider
    {
    }

    [SqlProfilerOptionPageCategory, OptionPage(Id = "Print", Name = "PrintOptions", Resource = typeof (DiagrammingSR), Category = "SqlProfiler",
        Feature = "QueryProfilerModule")]
    internal class SqlProfilerPrintOptionsPage : OptionsPagePrint
    {
        public SqlProfilerPrintOptionsPage() : base("ProfilerPageSettings")
        {
            // Switches off the print-grid setting on the inherited options control, so this print
            // page does not offer it.
            optionsControl.DisablePrintGrid();
        }

        public override string HelpKeyword
        {
            get { return DbHelpKeywords.OptionsProfilerPrint; }
        }
    }
}

using System.Windows.Forms;
using DevExpress.Utils;
using Devart.Shell;
using Devart.Shell.UI.Forms.Options;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;

namespace Devart.SytaTor
{
    /// <summary>
    /// Base of the query profiler's "General" option page: edits its option group through an edit
    /// session opened on load and closed on apply or discard. The profiler pane's rows 0 to 2 hold
    /// the comparison threshold; a server's page adds its rows after them (FillProfilerPane).
    /// </summary>
    internal class SqlProfilerOptionsControl : OptionPage
    {
        private readonly string optionGroupId;
        private DSpinEdit spnDifferenceDelta;
        private OptionGroup optionGroup;

        public SqlProfilerOptionsControl(string optionGroupId)
        {
            this.optionGroupId = optionGroupId;
            base.Name = "SqlProfilerOptionsControl";
            DTableLayoutPanel panel = new DTableLayoutPanel
            {
                Name = "profilerPane",
                Padding = Paddings.DefaultPadding
            };
            panel.InitColumnStyles(2, (1, new ColumnStyle(SizeType.Percent, 100f)));
            panel.RowCount = 3;
            FillProfilerPane(panel);
            panel.InitRowStyles(panel.RowCount + 1, (panel.RowCount, new RowStyle(SizeType.Percent, 100f)));
            base.Controls.Add(panel);
        }

        /// <summary>
        /// The group being edited; set while the page is shown (LoadToControls to ApplyChanges or
        /// DiscardChanges).
        /// </summary>
        protected OptionGroup OptionGroup
        {
            get { return optionGroup; }
        }

        public override string OptionGroupId
        {
            get { return optionGroupId; }
        }

        /// <summary>
        /// Fills rows 0 to 2 of the pane; a derived page first raises the panel's RowCount for its
        /// own rows.
        /// </summary>
        protected virtual void FillProfilerPane(DTableLayoutPanel panel)
        {
            panel.Controls.Add(new DSeparator("Comparison", HorzAlignment.Near), 0, 0);
            panel.SetColumnSpan(panel.GetControlFromPosition(0, 0), 2);
            DLabelControl lblDifferenceDelta = new DLabelControl(true)
            {
                Name = "lblDifferenceDelta",
                Text = "Mark values that differ by more than (%):"
            };
            panel.Controls.Add(Paddings.Indent(lblDifferenceDelta, AnchorStyles.Left, 1), 0, 1);
            spnDifferenceDelta = new DSpinEdit { Name = "spnDifferenceDelta" };
            spnDifferenceDelta.Minimum = 0;
            spnDifferenceDelta.Maximum = 100;
            spnDifferenceDelta.DecimalPlaces = 1;
            panel.Controls.Add(spnDifferenceDelta, 1, 1);
            panel.Controls.Add(new DSeparator(string.Empty, HorzAlignment.Near), 0, 2);
            panel.SetColumnSpan(panel.GetControlFromPosition(0, 2), 2);
        }

        public override void LoadToControls()
        {
            base.LoadToControls();
            optionGroup = (Devart.Shell.OptionGroup)ServiceManager.Options.StartEditGroup(optionGroupId);
            spnDifferenceDelta.Value = (decimal)optionGroup.GetValue<float>("ProfilerDifferenceDelta");
        }

        public override void ApplyChanges()
        {
            base.ApplyChanges();
            optionGroup.SetValue("ProfilerDifferenceDelta", (float)spnDifferenceDelta.Value);
            ServiceManager.Options.FinishEditGroup(optionGroupId, true);
            optionGroup = null;
        }

        public override void DiscardChanges()
        {
            base.DiscardChanges();
            ServiceManager.Options.FinishEditGroup(optionGroupId, false);
            optionGroup = null;
        }
    }
}

/*
 * Shows one Landscape check box for a diagram option group and saves it through an edit session of
 * the options service. LoadToControls opens the session with StartEditGroup and reads the value.
 * ApplyChanges writes the check box back and finishes the session with true, while DiscardChanges
 * finishes it with false; both then drop the group reference. LoadToControls must therefore run
 * before either of the other two.
 */
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.UI.Forms.Options;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;

namespace Devart.SytaTor.Diagramming
{
    /// <summary>
    /// The "Page" option page of a diagram: edits the page settings of the named
    /// DiagrammingOptionsGroup through an edit session opened on load and closed on apply or
    /// discard.
    /// </summary>
    internal class OptionsPagePage : OptionPage
    {
        private readonly string optionGroupId;
        private readonly DCheckEdit chkLandscape;
        /// <summary>
        /// Null outside an open edit session; ApplyChanges dereferences it, so calling ApplyChanges
        /// before LoadToControls throws NullReferenceException.
        /// </summary>
        private IOptionGroup optionGroup;

        public OptionsPagePage(string optionGroupId)
        {
            this.optionGroupId = optionGroupId;
            base.Name = "OptionsPagePage";
            chkLandscape = new DCheckEdit { Name = "chkLandscape", Text = "Landscape pages" };
            DTableLayoutPanel panel = new DTableLayoutPanel { Name = "pagePane", Padding = Paddings.DefaultPadding };
            panel.InitColumnStyles(1, (0, new ColumnStyle(SizeType.Percent, 100f)));
            panel.InitRowStyles(2, (1, new RowStyle(SizeType.Percent, 100f)));
            panel.Controls.Add(chkLandscape, 0, 0);
            base.Controls.Add(panel);
        }

        public override string OptionGroupId
        {
            get { return optionGroupId; }
        }

        public override void LoadToControls()
        {
            base.LoadToControls();
            optionGroup = ServiceManager.Options.StartEditGroup(optionGroupId);
            chkLandscape.Checked = optionGroup.GetValue<bool>("Landscape");
        }

        public override void ApplyChanges()
        {
            base.ApplyChanges();
            // The value is written into the group before FinishEditGroup commits the session.
            optionGroup.SetValue("Landscape", chkLandscape.Checked);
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

/*
 * Ties the print settings control to one option group. Loading opens an edit session on the group
 * and copies PrintGrid into the control. Applying writes the value back and commits the session,
 * and discarding ends the session without saving. ApplyChanges uses the group kept by
 * LoadToControls, so it needs a load to have run first.
 */
using Devart.Shell;
using Devart.Shell.UI.Forms.Options;

namespace Devart.SytaTor.Diagramming
{
    /// <summary>
    /// The "Print" option page of a diagram: edits the print settings of the named
    /// DiagrammingOptionsGroup through an edit session opened on load and closed on apply or
    /// discard.
    /// </summary>
    internal class OptionsPagePrint : OptionPage
    {
        private readonly string optionGroupId;
        protected readonly PrintOptionsControl optionsControl;
        /// <summary>
        /// Holds the group being edited; it is set on load and set back to null once the session
        /// finishes.
        /// </summary>
        private IOptionGroup optionGroup;

        public OptionsPagePrint(string optionGroupId)
        {
            this.optionGroupId = optionGroupId;
            base.Name = "OptionsPagePrint";
            optionsControl = new PrintOptionsControl { Name = "optionsControl" };
            base.Controls.Add(optionsControl);
        }

        public override string OptionGroupId
        {
            get { return optionGroupId; }
        }

        public override void LoadToControls()
        {
            base.LoadToControls();
            optionGroup = ServiceManager.Options.StartEditGroup(optionGroupId);
            // If the check box was disabled, the control's setter leaves it cleared whatever the
            // group holds.
            optionsControl.PrintGrid = optionGroup.GetValue<bool>("PrintGrid");
        }

        public override void ApplyChanges()
        {
            base.ApplyChanges();
            optionGroup.SetValue("PrintGrid", optionsControl.PrintGrid);
            // Passing true keeps the values set on the group; DiscardChanges passes false to drop
            // them.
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

/*
 * Modal options dialog around an IndexManagerOptionsControl, with Restore Defaults, OK, Cancel
 * and, when a presenter is given, a button to save the settings as a command line. LoadOptions
 * binds an options object to the inner control. OK and the command-line button copy the edited
 * values into that object; Cancel has no handler and leaves it as it was. Restore Defaults only
 * changes the display, using a defaulted clone of the registered "SqlIndexManagerOptions" group.
 */
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.IndexManager;
using Devart.Windows.Forms;
using Devart.Shell.Controls;
using DevExpress.Utils;
using Devart.Windows.Forms.XtraEditors;
using Devart.Shell;
using System;
using System.Windows.Forms;
using Devart.Shell.Common.Utils;

namespace IndexManagement
{
    class IndexManagerOptionsDialog : SizeableDialog
    {
        protected override string HelpKeyword => HelpKeywordRegistry.OptionsFormKey;

        private readonly IndexManagerPresenter presenter;

        private readonly IndexManagerOptionsControl optionsControl;

        /// <summary>
        /// The presenter may be null; the save-command-line button is then hidden, so its handler
        /// that uses the presenter cannot be reached by a click.
        /// </summary>
        public IndexManagerOptionsDialog(IndexManagerPresenter presenter = null)
        {
            this.presenter = presenter;

            this.ClientSize = new System.Drawing.Size(400, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SqlIndexManagerOptionsForm";
            LayoutInfo = LayoutInfo.AutoSaveSize;
            this.Text = SqlIndexManagerRes.SqlIndexManagerOptionsForm_this_Text;
            ShowIcon = true;
            IconOptions.Image = ServiceManager.Images.GetImage((int)ISharedImagesIndices.Options);
            // Three rows: the options area taking all spare height, a one-pixel separator line,
            // and the button bar.
            DTableLayoutPanel tlpMain = new DTableLayoutPanel
            {
                Name = "tlpMain",
                RowCount = 3,
                ColumnCount = 1
            };
            tlpMain.SuspendLayout();
            tlpMain.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            //options pages stuff
            DTableLayoutPanel tlpOptions = new DTableLayoutPanel
            {
                Name = "tlpOptions",
                RowCount = 2,
                ColumnCount = 1,
                Padding = Paddings.DefaultPadding
            };
            tlpOptions.SuspendLayout();

            tlpOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tlpOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tlpOptions.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            
            optionsControl = new IndexManagerOptionsControl
            {
                Name = "optionsControl",
                Margin = Padding.Empty
            };
            
            tlpOptions.Controls.Add(optionsControl, 0, 0);

            DSimpleButton btRestoreDefaults = new DSimpleButton
            {
                Name = "btRestoreDefaults",
                Text = SqlIndexManagerRes.SqlIndexManagerOptionsForm_btRestoreDefaults_Text,
                Anchor = System.Windows.Forms.AnchorStyles.Right
            };

            tlpOptions.Controls.Add(btRestoreDefaults, 0, 1);
            tlpOptions.ResumeLayout();

            tlpMain.Controls.Add(tlpOptions, 0, 0);

            //Line
            LineControl lnLine = new LineControl 
            { 
                Name = "lnLine",
                LineVisible = true, 
                Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right, 
                Margin = Padding.Empty,
                Height = 1
            };
           
            tlpMain.Controls.Add(lnLine, 0, 1);
            //Buttons
            DTableLayoutPanel tlpButtons = new DTableLayoutPanel
            {
                Name = "tlpButtons",
                Padding = Paddings.DefaultPadding,
                RowCount = 1,
                ColumnCount = 4
            };
            tlpButtons.SuspendLayout();
            // Four columns: the command-line button at the left, a stretching spacer in column 1,
            // then OK and Cancel pushed to the right.
            tlpButtons.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tlpButtons.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            DSimpleButton btnSaveCommandLine = new DSimpleButton
            {
                Name = "btnSaveCommandLine",
                Text = SqlIndexManagerRes.SqlIndexManagerOptionsForm_btnSaveCommandLine_Text,
                Visible = presenter != null
            };
            btnSaveCommandLine.ImageOptions.Image = ServiceManager.Images.GetImage((int)ISharedImagesIndices.Export);
            tlpButtons.Controls.Add(btnSaveCommandLine, 0, 0);

            DSimpleButton btOk = new DSimpleButton
            {
                Name = "btOk",
                Text = SqlIndexManagerRes.SqlIndexManagerOptionsForm_btOk_Text,
                DialogResult = DialogResult.OK
            };

            tlpButtons.Controls.Add(btOk, 2, 0);
            // Enter triggers OK through AcceptButton, which runs the OK click handler and applies
            // the edits. Escape maps to Cancel through CancelButton.
            this.AcceptButton = btOk;

            DSimpleButton btCancel = new DSimpleButton
            {
                Name = "btCancel",
                Text = SqlIndexManagerRes.SqlIndexManagerOptionsForm_btCancel_Text,
                DialogResult = DialogResult.Cancel
            };
            tlpButtons.Controls.Add(btCancel, 3, 0);
            this.CancelButton = btCancel;
            
            tlpButtons.ResumeLayout();
            tlpMain.Controls.Add(tlpButtons, 0, 2);

            tlpMain.ResumeLayout();
            this.Controls.Add(tlpMain);


            btRestoreDefaults.Click += (sender, args) =>
            {
                // Clones the registered option group so that SetDefaults does not reset the shared
                // settings. The clone is only displayed (useDefaults = true) and reaches the bound
                // object only if OK is pressed afterwards.
                IndexManagerOptions defaults = (IndexManagerOptions)((ICloneable)ServiceManager.Options.GetOptionGroup("SqlIndexManagerOptions")).Clone();
                defaults.SetDefaults();
                optionsControl.LoadOptions(defaults, true);
            };

            btOk.Click += (sender, args) =>
            {
                // Copies the edits into the bound options object as the dialog closes with
                // DialogResult.OK.
                optionsControl.ApplyControlsToOptions();
            };

            btnSaveCommandLine.Click += (sender, args) =>
            {
                // The edits are written into the bound options before the presenter is called, and
                // they stay there even if the dialog is then cancelled.
                optionsControl.ApplyControlsToOptions();
                presenter.ShowCommandLineSettings(this);
            };
        }

        /// <summary>
        /// OK writes back into the object passed here, so this must be called before the dialog is
        /// shown.
        /// </summary>
        public void LoadOptions(IndexManagerOptions options)
        {
            optionsControl.LoadOptions(options);
        }

        /// <summary>
        /// Once the handle exists, the current size becomes the minimum, so the dialog can grow but
        /// not shrink below its initial layout.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            MinimumSize = Size;
        }
    }
}

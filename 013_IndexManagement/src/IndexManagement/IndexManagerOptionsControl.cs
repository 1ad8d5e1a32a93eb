/*
 * Edits an IndexManagerOptions object through three whole-number spin edits and two check boxes,
 * laid out in a three-column table. LoadOptions either binds an options object, which
 * ApplyControlsToOptions later writes back into, or, with useDefaults, only displays the given
 * values. Two change handlers keep the reorganize threshold strictly below the rebuild threshold.
 * The updating flag stops one handler's correction from triggering the other.
 * ApplyControlsToOptions writes into whichever object was last bound.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell.Controls;
using DevExpress.Utils;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;
using System;
using System.Windows.Forms;
using Devart.SytaTor.IndexManager;

namespace IndexManagement
{
    class IndexManagerOptionsControl : ScalableControl
    {

        private readonly DSpinEdit edReorganizeThreshold;
        private readonly DSpinEdit edRebuildThreshold;
        private readonly DSpinEdit edMinimumIndexSize;
        private readonly DCheckEdit chkSortInTempdb;
        private readonly DCheckEdit chkOnline;
        /// <summary>
        /// Set while one threshold handler corrects the other spin edit, so the other edit's
        /// handler returns at once instead of correcting back.
        /// </summary>
        private bool updating;

        public IndexManagerOptionsControl()
        {
            Dock = DockStyle.Fill;
            Margin = Padding.Empty;

            // Eight rows: the fragmentation header, three numeric rows, the rebuild header, two
            // check boxes, and a last row that takes the leftover height. The three columns hold a
            // label, an editor and a trailing label, and only the last column stretches.
            DTableLayoutPanel tlpMain = new DTableLayoutPanel { Name = "tlpMain", RowCount = 8, ColumnCount = 3 };
            tlpMain.SuspendLayout();

            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            // Every row but the last sizes to its content.
            for (int i = 0; i < tlpMain.RowCount - 1; ++i)
            {
                tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            //Index Fragmentation
            DSeparator lbFragmentation = new DSeparator(SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbFragmentation_Text, HorzAlignment.Default)
            {
                Name = "lbIndexFragmentation"
            };
            // Section headers and check boxes span all three columns.
            tlpMain.SetColumnSpan(lbFragmentation, tlpMain.ColumnCount);
            tlpMain.Controls.Add(lbFragmentation, 0, 0);
            tlpMain.Controls.Add(new DLabelControl { Name = "lbReorganizeThreshold", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbReorganizeThreshold_Text }
                .Indent()
                , 0, 1);
            edReorganizeThreshold = new DSpinEdit { Name = "edReorganizeThreshold", PreferredWidth = 64 };
            edReorganizeThreshold.Properties.IsFloatValue = false;
            // Reorganize runs from 0 to 99 and rebuild from 1 to 100, so a strictly lower
            // reorganize value always fits: reorganize 99 still leaves rebuild 100 above it.
            edReorganizeThreshold.Properties.MinValue = 0;
            edReorganizeThreshold.Properties.MaxValue = 99;
            edReorganizeThreshold.Properties.Mask.EditMask = "d";
            tlpMain.Controls.Add(edReorganizeThreshold.Stick(AnchorStyles.Left | AnchorStyles.Right), 1, 1);
            tlpMain.Controls.Add(new DLabelControl { Name = "lbReorganizeThresholdFragmentation", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbReorganizeThresholdFragmentation_Text },
                2, 1);

            tlpMain.Controls.Add(new DLabelControl { Name = "lbRebuildThreshold", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbRebuildThreshold_Text }
                .Indent()
                , 0, 2);
            edRebuildThreshold = new DSpinEdit { Name = "edRebuildThreshold", PreferredWidth = 64 };
            edRebuildThreshold.Properties.IsFloatValue = false;
            edRebuildThreshold.Properties.MinValue = 1;
            edRebuildThreshold.Properties.MaxValue = 100;
            edRebuildThreshold.Properties.Mask.EditMask = "d";
            tlpMain.Controls.Add(edRebuildThreshold.Stick(AnchorStyles.Left | AnchorStyles.Right), 1, 2);
            tlpMain.Controls.Add(new DLabelControl { Name = "lbRebuildThresholdFragmentation", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbRebuildThresholdFragmentation_Text },
                2, 2);

            tlpMain.Controls.Add(new DLabelControl { Name = "lbMinimumIndexSize", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbMinimumIndexSize_Text }
                .Indent()
                , 0, 3);
            edMinimumIndexSize = new DSpinEdit { Name = "edMinimumIndexSize", PreferredWidth = 64 };
            edMinimumIndexSize.Properties.IsFloatValue = false;
            edMinimumIndexSize.Properties.MinValue = 0;
            // Minimum index size accepts whole numbers from 0 to 99999; it has no change handler
            // and is not cross-checked.
            edMinimumIndexSize.Properties.MaxValue = 99999;
            edMinimumIndexSize.Properties.Mask.EditMask = "d";
            tlpMain.Controls.Add(edMinimumIndexSize.Stick(AnchorStyles.Left | AnchorStyles.Right), 1, 3);
            tlpMain.Controls.Add(new DLabelControl { Name = "lbMinimumIndexSizePages", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbMinimumIndexSizePages_Text },
                2, 3);

            //Index Rebuild
            DSeparator lbRebuild = new DSeparator(SqlIndexManagerRes.SqlIndexManagerOptionsControl_lbIndexRebuild_Text, HorzAlignment.Default)
            {
                Name = "lbIndexRebuild"
            };
            tlpMain.SetColumnSpan(lbRebuild, tlpMain.ColumnCount);
            tlpMain.Controls.Add(lbRebuild.Indent(AnchorStyles.Top), 0, 4);

            //sort in tempdb
            chkSortInTempdb = new DCheckEdit { Name = "chkSortInTempdb", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_chkSortInTempdb_Properties_Caption };
            tlpMain.SetColumnSpan(chkSortInTempdb, tlpMain.ColumnCount);
            tlpMain.Controls.Add(chkSortInTempdb.Indent(AnchorStyles.Left), 0, 5);

            //Online
            chkOnline = new DCheckEdit { Name = "chkOnline", Text = SqlIndexManagerRes.SqlIndexManagerOptionsControl_chkOnline_Properties_Caption };
            tlpMain.SetColumnSpan(chkOnline, tlpMain.ColumnCount);
            tlpMain.Controls.Add(chkOnline.Indent(AnchorStyles.Left), 0, 6);


            tlpMain.ResumeLayout();
            Controls.Add(tlpMain);

            // Only the two thresholds are wired to change handlers.
            edReorganizeThreshold.EditValueChanged += OnReorganizeThresholdChanged;
            edRebuildThreshold.EditValueChanged += OnRebuildThresholdChanged;
        }

        /// <summary>
        /// Stays null until LoadOptions runs without useDefaults, so RefreshControls and
        /// ApplyControlsToOptions need that call first.
        /// </summary>
        private IndexManagerOptions options;

        public void RefreshControls()
        {
            ShowOptions(options);
        }

        /// <summary>
        /// With useDefaults the values are only shown and the bound object keeps its old values.
        /// They reach it only if ApplyControlsToOptions later copies the displayed values in.
        /// </summary>
        public void LoadOptions(IndexManagerOptions options, bool useDefaults = false)
        {
            if (useDefaults)
            {
                ShowOptions(options);
                return;
            }

            this.options = options;
            RefreshControls();
        }

        public void ApplyControlsToOptions()
        {
            // The spin values are cast to int; the editors accept whole numbers only.
            options.ReorganizeThreshold = (int)edReorganizeThreshold.Value;
            options.RebuildThreshold = (int)edRebuildThreshold.Value;
            options.MinimumIndexSize = (int)edMinimumIndexSize.Value;
            options.SortInTempdb = chkSortInTempdb.Checked;
            options.Online = chkOnline.Checked;
        }

        /// <summary>
        /// Assigning the thresholds raises their change handlers. Loading 40/30 over editors
        /// showing 10/30 runs like this: reorganize 40 pushes rebuild to 41, then rebuild 30 pulls
        /// reorganize down to 29. The final display is 29/30.
        /// </summary>
        private void ShowOptions(IndexManagerOptions options)
        {
            edReorganizeThreshold.Value = options.ReorganizeThreshold;
            edRebuildThreshold.Value = options.RebuildThreshold;
            edMinimumIndexSize.Value = options.MinimumIndexSize;
            chkSortInTempdb.Checked = options.SortInTempdb;
            chkOnline.Checked = options.Online;
        }

        private void OnReorganizeThresholdChanged(object sender, EventArgs e)
        {
            if (updating)
                return;

            // Raising reorganize to meet or pass rebuild pushes rebuild to one more. For example,
            // reorganize 35 with rebuild 30 gives rebuild 36, and reorganize 99 yields 100, the
            // rebuild maximum.
            if (edReorganizeThreshold.Value >= edRebuildThreshold.Value)
            {
                updating = true;
                try
                {
                    edRebuildThreshold.Value = edReorganizeThreshold.Value + 1;
                }
                finally
                {
                    updating = false;
                }
            }
        }

        private void OnRebuildThresholdChanged(object sender, EventArgs e)
        {
            if (updating)
                return;

            // Lowering rebuild to or below reorganize pulls reorganize to one less. For example,
            // rebuild 20 with reorganize 25 gives reorganize 19, and rebuild 1 yields 0, the
            // reorganize minimum.
            if (edRebuildThreshold.Value <= edReorganizeThreshold.Value)
            {
                updating = true;
                try
                {
                    edReorganizeThreshold.Value = edRebuildThreshold.Value - 1;
                }
                finally
                {
                    updating = false;
                }
            }
        }
    }
}

/*
 * Shows search results in a DevExpress grid bound to the model's Items list, with a watermark
 * label for the model's empty-content message. RefreshData rebuilds the columns, rebinds the list,
 * stores each column's best width in columnMinWidthList and applies grouping by object type. Rows
 * added to the bound list afterwards can raise those stored widths and start a timer whose tick
 * shares the control width among the columns in proportion. Focus, double-click, right-click and
 * command handling all go through the model set by SetModel, which must be assigned before data is
 * refreshed, rows are focused or commands run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor;
using Devart.SytaTor.UI;
using Devart.Shell;
using Devart.Shell.Controls;
using phch8RPCUNCST1OPvMP;
namespace SearchResults {
    internal partial class SearchResultView : ScalableControl, ICommandTarget {
        #region Fields

        #region Private
        
        #endregion
        #endregion

        #region Constructors

        #region Public
        
        /// <summary>
        /// Builds the designer controls, creates the column-resize timer and attaches the grid
        /// handlers that are not wired in the designer.
        /// </summary>
        public SearchResultView() {
            InitializeComponent();
            resizeRscTimer = new System.Windows.Forms.Timer();
            // The 2000 ms interval delays column resizing after the first added row that widens a
            // column, so a burst of added rows leads to one resize.
            resizeRscTimer.Interval = 2000;
            resizeRscTimer.Tick += ResizeRsTimerTick;

            gridView.CustomDrawCell += gridView_CustomDrawCell;
            gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            gridView.DoubleClick += gridView_DoubleClick;
            // An empty group format leaves the group-row text to gridView_CustomDrawGroupRow.
            gridView.GroupFormat = String.Empty;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowColumnHeaders = false;
            if (ServiceManager.Images != null)
                lbWatermark.Appearance.ImageList = ServiceManager.Images.ImageList;


            if (ServiceManager.VisualStyle != null) {
                ServiceManager.VisualStyle.StyleChanged += this.VisualStyle_StyleChanged;
                // Called once here so the watermark gets the current style's colors before any
                // style change is raised.
                this.VisualStyle_StyleChanged(ServiceManager.VisualStyle, EventArgs.Empty);
            }

        }
        #endregion

        #region ICommandTarget Members
        
        #region Public
        
        public string ShortcutContext {
            get { return String.Empty; }
        }
        #endregion
        #endregion
        #endregion

        #region Methods

        #region Public
        
        /// <summary>
        /// Returns the model with no null check, so the callers below that use it directly need
        /// SetModel to have run first.
        /// </summary>
        public SearchModel GetModel() {
            return model;
        }
        public void SetModel(SearchModel value) {
            model = value;
        }
        /// <summary>
        /// Rebuilds the grid from the model's Items, unless the model reports empty content, in
        /// which case only the watermark is updated.
        /// </summary>
        public void RefreshData(bool newSearch) {
            // The second argument is the model's empty-content flag, which decides which watermark
            // layout UpdateEmptyContent applies.
            UpdateEmptyContent(GetModel().GetEmptyContent(), GetModel().IsEmptyContent());
            if (GetModel().IsEmptyContent())
                return;

            gridView.PopulateColumns(GetModel().Items);
            foreach (GridColumn gridColumn in gridView.Columns) {
                gridColumn.Visible = GetModel().IsDisplayedColumn(gridColumn.FieldName);
            }
            gridView.ClearColumnsFilter();

            // bl keeps the previous data source so its handler can be removed before rebinding;
            // without this, rebinding the same list would attach BindingList_ListChanged twice.
            IBindingList bl = null;
            if (gridControl.DataSource != null) {
                bl = gridControl.DataSource as IBindingList;
                bl.ListChanged -= new ListChangedEventHandler(BindingList_ListChanged);
            }
            gridControl.DataSource = GetModel().Items;

            GetModel().Items.ListChanged += new ListChangedEventHandler(BindingList_ListChanged);

            gridView.BestFitColumns();
            // BestFitMaxRowCount stays at 0 while the minimum widths below are computed and is set
            // back to -1 at the end of the method.
            gridView.BestFitMaxRowCount = 0;
            // Header visibility changes only when there was no earlier list or it was empty;
            // otherwise the current setting is kept.
            if (bl == null || bl.Count == 0) {
                gridView.OptionsView.ShowColumnHeaders = newSearch;
            }
            // The list is filled in the order of gridView.Columns, and later code reads it by each
            // column's AbsoluteIndex.
            columnMinWidthList = new List<int>();
            foreach (GridColumn column in gridView.Columns) {
                if (column.ColumnType == typeof(ImagedValue))
                    column.FilterMode = ColumnFilterMode.DisplayText;
                column.MinWidth = column.GetBestWidth();
                columnMinWidthList.Add(column.MinWidth);
            }
            ApplyDisplayTypeGrouping();

            gridView.BestFitMaxRowCount = -1;
        }

        /// <summary>
        /// Groups or ungroups the DisplayObjectType column according to the model; nothing happens
        /// when the model's items have no such column.
        /// </summary>
        public void ApplyDisplayTypeGrouping() {
            GridColumn column = gridView.Columns.ColumnByFieldName("DisplayObjectType");
            if (column == null) {
                return;
            }
            if (GetModel().IsGrouping()) {
                column.Group();
            } else {
                column.UnGroup();
            }
        }
        #endregion
        
        #region Internal
        
        internal void HideWatermark() {
            lbWatermark.Visible = false;
        }

        internal void ShowWatermark() {
            lbWatermark.Visible = true;
        }
        #endregion
        
        #region Protected
        
        /// <summary>
        /// Keeps the watermark centered whenever the control is resized.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            BestFitWatermark();
        }
        #endregion
        
        #region Private
        
        /// <summary>
        /// A null or empty message hides the watermark. When the flag is true the label is docked
        /// to the bottom with padding, a tooltip, an icon and left-aligned text; otherwise it
        /// floats centered with no icon or tooltip.
        /// </summary>
        private void UpdateEmptyContent(string emptyContent, bool newSearch) {
            if (String.IsNullOrEmpty(emptyContent)) {
                lbWatermark.Visible = false;
                return;
            }
            lbWatermark.Visible = true;
            lbWatermark.Text = emptyContent;
            if (newSearch) {
                lbWatermark.ToolTip = emptyContent;
                lbWatermark.Dock = DockStyle.Bottom;
                lbWatermark.Padding = new Padding(16);
                lbWatermark.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(20);
                lbWatermark.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            } else {
                lbWatermark.ToolTip = String.Empty;
                lbWatermark.Dock = DockStyle.None;
                lbWatermark.Appearance.ImageIndex = -1;
                lbWatermark.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            BestFitWatermark();
        }

        /// <summary>
        /// Sizes the watermark to 70% of the control width and centers it. For a 661 by 234
        /// control, the width is (int)462.7 = 462 and x is (661 - 462) / 2 = 99.
        /// </summary>
        private void BestFitWatermark() {
            lbWatermark.Width = (int)(Width * 0.7);
            lbWatermark.Location = new System.Drawing.Point((Width - lbWatermark.Width) / 2, (Height - lbWatermark.Height) / 2);
        }

        private void gridView_DoubleClick(object sender, EventArgs e) {
            // The mouse position is in screen coordinates, so it is converted to grid client
            // coordinates before the hit test.
            Point clientPoint = gridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gridView.CalcHitInfo(clientPoint);
            // Only double-clicks on a row or cell navigate; clicks on headers or empty space are
            // ignored.
            if (info.InRow || info.InRowCell) {
                if (GetModel() != null) {
                    GetModel().NavigateToExplorer(null);
                }
            }
        }

        /// <summary>
        /// Stops the timer so it runs once, then scales the stored minimum widths to fill the
        /// control width.
        /// </summary>
        private void ResizeRsTimerTick(object sender, EventArgs e) {
            resizeRscTimer.Stop();
            int minWidth = 0;
            foreach (int width in columnMinWidthList) {
                minWidth += width;
            }
            int lastWidth = 0;
            double scale = (double)Width / (double)minWidth;
            foreach (GridColumn column in gridView.Columns) {
                // Every column except the last gets its minimum times the scale, and the last gets
                // whatever width is left, so the widths add up to Width. With minimums 100, 200
                // and 100 and Width 800, the scale is 2 and the columns get 200, 400 and 800 - 600
                // = 200.
                int width = column.AbsoluteIndex < columnMinWidthList.Count - 1 ? (int)(columnMinWidthList[column.AbsoluteIndex] * scale) : Width - lastWidth;
                column.Width = width;
                lastWidth += column.Width;
            }
        }

        /// <summary>
        /// Handles only added rows and measures the new row's text against each column's stored
        /// minimum width.
        /// </summary>
        private void BindingList_ListChanged(object sender, ListChangedEventArgs e) {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded) {
                // The list index is mapped to a grid row handle, and rows the view cannot show are
                // skipped.
                int rowhandle = gridView.GetRowHandle(e.NewIndex);
                if (!gridView.IsValidRowHandle(rowhandle))
                    return;
                bool timerNeeded = false;
                foreach (GridColumn column in gridView.Columns) {
                    string text = gridView.GetRowCellDisplayText(rowhandle, column);
                    if (String.IsNullOrEmpty(text))
                        text = column.FieldName;
                    // Adds 12 pixels of margin to the measured text width.
                    int width = System.Windows.Forms.TextRenderer.MeasureText(text, column.AppearanceCell.Font).Width + 12;
                    if (columnMinWidthList[column.AbsoluteIndex] < width) {
                        timerNeeded = true;
                        columnMinWidthList[column.AbsoluteIndex] = width;
                    }
                }
                if (timerNeeded) {
                    // The timer is started only when a stored width grew; ResizeRsTimerTick then
                    // spreads the new widths.
                    resizeRscTimer.Start();
                }
            }
        }

        /// <summary>
        /// A right-click selects the focused row and opens the model's context menu at the screen
        /// position of the cursor.
        /// </summary>
        private void gridView_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right && GetModel() != null) {
                gridView.SelectRow(gridView.FocusedRowHandle);
                GetModel().ShowContextMenu(Cursor.Position);
            }
        }

        /// <summary>
        /// Paints ImagedValue cells itself, with the image at the top left and the text 4 pixels to
        /// its right, cut with an ellipsis. Setting Handled stops the grid from drawing the cell
        /// again; other cell values are drawn by the grid.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            ImagedValue imagedValue = e.CellValue as ImagedValue;
            if (imagedValue != null) {
                Image image = ServiceManager.Images.GetImage(imagedValue.ImageID, SkinColors.Form);
                int x = 0;
                if (image != null) {
                    e.Graphics.DrawImage(image, new Point(e.Bounds.Left, e.Bounds.Top));
                    x = image.Width;
                }
                e.DisplayText = imagedValue.Value;
                e.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
                e.Appearance.DrawString(e.Cache, imagedValue.Value, new Rectangle(e.Bounds.Left + x + 4, e.Bounds.Top, e.Bounds.Width - x - 4, e.Bounds.Height));
                e.Handled = true;
            }
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Sends the focused row to the model as its selected item, or null when nothing is
            // focused or the row is not an IDatabaseObjectItem.
            GetModel().SelectedItem = gridView.FocusedValue == null ? null : gridView.GetRow(e.FocusedRowHandle) as IDatabaseObjectItem;
        }

        /// <summary>
        /// Draws the background and expand button through the grid's painter, then the first row's
        /// Name icon and its DisplayObjectType text after the button, in place of the default group
        /// text.
        /// </summary>
        private void gridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) {
            GridGroupRowPainter painter = e.Painter as GridGroupRowPainter;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            painter.DrawGroupRowBackground(e.Info);
            painter.DrawObject(info);

            IDatabaseObjectItem rowObject = gridView.GetRow(info.RowHandle) as IDatabaseObjectItem;
            // The text starts 4 pixels to the right of the expand button and moves further right
            // by the icon width plus 4 when an icon is drawn.
            int nameXPos = info.ButtonBounds.Right + 4;
            if (rowObject != null) {
                Image image = ServiceManager.Images.GetImage(rowObject.Name.ImageID, SkinColors.Form);
                if (image != null) {
                    e.Graphics.DrawImage(image, new Point(nameXPos, info.ButtonBounds.Top));
                    nameXPos += image.Width + 4;
                }
            }

            e.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
            e.Appearance.DrawString(e.Cache, rowObject != null ? rowObject.DisplayObjectType : String.Empty, new Rectangle(nameXPos, e.Bounds.Top, e.Bounds.Right - nameXPos, e.Bounds.Height));

            e.Handled = true;
        }

        private void VisualStyle_StyleChanged(object sender, EventArgs e) {
            // The sender is cast to IVisualStyleService, which the constructor provides when it
            // calls this method directly.
            IVisualStyleService visualStyleService = (IVisualStyleService)sender;
            lbWatermark.BackColor = visualStyleService.GetColor(SkinColors.Form);
            lbWatermark.ForeColor = visualStyleService.GetColor(SkinColors.WindowText);

        }
        #endregion
        #region ICommandTarget Members
        
        #region Public
        
        public void RegisterCommandHandlers(string menuBarName, string id, CommandHandler updateHandler, CommandHandler invokeHandler) {
        }

        /// <summary>
        /// Only FindInDbExplorer is handled, using the model's connection node; every other command
        /// is reported as supported but hidden.
        /// </summary>
        public CommandStatus UpdateCommand(ICommand command, object arg) {
            if (command.Name == "FindInDbExplorer") {
                return ServiceManager.CommandBars.UpdateCommand(command, (ICollection)null, GetModel().GetConnectionTreeNode());
            }
            return CommandStatus.SupportedInvisible;
        }

        public CommandStatus InvokeCommand(ICommand command, object arg) {
            // Runs only when the command is enabled and a row is selected, passing a single-item
            // list with that row's database object.
            if (command.Name == "FindInDbExplorer" && command.Enabled && GetModel().SelectedItem != null) {
                List<IDbObject> treeNodes = new List<IDbObject> { GetModel().SelectedItem.GetDbObject() };
                return ServiceManager.CommandBars.InvokeCommand(command, treeNodes, GetModel().GetConnectionTreeNode());
            }
            return CommandStatus.Complete;
        }
        #endregion
        #endregion
        #region Overrides
        
        #region Protected
        
        /// <summary>
        /// Removes the list handler whether or not disposing is true, so the bound list does not
        /// keep calling this control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (gridControl.DataSource != null) {
                (gridControl.DataSource as IBindingList).ListChanged -= new ListChangedEventHandler(BindingList_ListChanged);
            }
            if (disposing) {
                // The timer is unhooked and stopped before it is disposed so no Tick arrives while
                // the control is disposing.
                resizeRscTimer.Tick -= ResizeRsTimerTick;
                resizeRscTimer.Stop();
                resizeRscTimer.Dispose();
                resizeRscTimer = null;
            }
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #region Other

        #region Public

        #endregion
        #region Internal
        private DevExpress.XtraGrid.GridControl gridControl;
        private SearchModel model;
        private ResultGridView gridView;
        /// <summary>
        /// Starts when an added row widens a column and stops on its first tick.
        /// </summary>
        private System.Windows.Forms.Timer resizeRscTimer;
        /// <summary>
        /// Minimum width of each column, read by the column's AbsoluteIndex; RefreshData fills it
        /// and BindingList_ListChanged can raise its values.
        /// </summary>
        private List<int> columnMinWidthList;
        #endregion
        #region Protected

        #endregion
        #region Private
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lbWatermark;
        #endregion
        #endregion
        #endregion
    }
}

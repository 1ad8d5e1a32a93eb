/*
 * Hosts the unit test results grid as a docked tool window and connects it to a presenter through
 * events and a bound TestResultsModel. The constructor builds the controls, localizes captions,
 * fills the status image combo and footer, and then lets TestResultsPresenter initialize the view
 * with a new model. User actions such as toolbar clicks, Ctrl+R, double-clicks, check toggles and
 * selection changes are turned into the public events. Changes on the model arrive through
 * PropertyChanged and update the progress bar, the footer summary or the enabled state of the
 * buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DatabaseServices;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;
using Devart.SytaTor.TestSupport.SqlServer.UI.Presenters;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ItemClickEventArgs = DevExpress.XtraBars.ItemClickEventArgs;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Views
{
  [System.Runtime.InteropServices.ComVisible(true)]
  [ToolWindow(Id = "71A8959B-6CFA-49DF-8FBA-4EB0DA1AB37D", ImageId = 10409, Name = nameof(TestSupportSR.TestResultsCaption), Resource = typeof(TestSupportSR), Feature = "UnitTests")]
  [ToolWindowLayout(Style = ToolWindowStyle.BottomDocked)]
  public partial class TestResultsView: ToolWindowControl, ITestView<TestResultsModel>
  {
    private TestResultsModel dataSource;
    /// <summary>
    /// Paints a summary line and the connection details of the focused test into the grid footer;
    /// filled once by InitFooterInfo.
    /// </summary>
    private FooterInfoBar footerInfoBar;

    public TestResultsView()
    {
      // Must run first, because every later step touches the designer-created controls.
      InitializeComponent();
      InitializeStrings();
      // Needs testsGrid to exist already, because the status column width is measured with the
      // grid's font.
      InitComboBoxItem();
      InitFooterInfo();

      HelpKeyword = DbHelpKeywords.TestResultsWindow;
      gvMainView.AddCheckColumn(checkColumn);

      var imageRepository = ServiceManager.Images;

      barManager.Images = imageRepository.ImageList;
      btRunCheckedTests.ImageIndex = imageRepository.GetImageIndex(10404);
      btRunAllTests.ImageIndex = imageRepository.GetImageIndex(10404);
      btRunSelected.ImageIndex = imageRepository.GetImageIndex(10403);
      btRunCheckedTests.ImageIndex = imageRepository.GetImageIndex(10410);
      btStopTests.ImageIndex = imageRepository.GetImageIndex(1104);
      btOpenTest.ImageIndex = imageRepository.GetImageIndex(10411);

      new TestResultsPresenter().Initialize(this, new TestResultsModel());

      // Binds whatever DataSource holds once the presenter has initialized the view; if it is
      // still null, the grid is bound to null.
      testsGrid.DataSource = DataSource;
    }

    private void InitializeStrings()
    {
      btRunCheckedTests.Caption = TestSupportRes.TestResultsView_btRunCheckedTests_Caption;
      statusColumn.Caption = TestSupportRes.TestResultsView_statusColumn_Caption;
      nameColumn.Caption = TestSupportRes.TestResultsView_nameColumn_Caption;
      errorColumn.Caption = TestSupportRes.TestResultsView_errorColumn_Caption;
      riCheckEdit.Caption = TestSupportRes.TestResultsView_riCheckEdit_Caption;
      btOpenTest.Caption = TestSupportRes.TestResultsView_btOpenTest_Caption;
      btRunSelected.Caption = TestSupportRes.TestResultsView_btRunSelected_Caption;
      toolBar.Text = TestSupportRes.TestResultsView_toolBar_Text;
      classColumn.Caption = TestSupportRes.TestResultsView_classColumn_Caption;
      btStopTests.Caption = TestSupportRes.TestResultsView_btStopTests_Caption;
      btRunAllTests.Caption = TestSupportRes.TestResultsView_btRunAllTests_Caption;
      btRunCheckedTests.Hint = TestSupportRes.TestResultsView_btRunCheckedTests_Hint;
      btRunAllTests.Hint = TestSupportRes.TestResultsView_btRunAllTests_Hint;
      btStopTests.Hint = TestSupportRes.TestResultsView_btStopTests_Hint;
      btRunCheckedTests.Description = TestSupportRes.TestResultsView_btRunCheckedTests_Description;
      toolTipTitleItem1.Text = TestSupportRes.TestResultsView_toolTipTitleItem1_Text;
      timeColumn.Caption = TestSupportRes.TestResultsView_timeColumn_Caption;
    }

    private void InitFooterInfo()
    {
      footerInfoBar = new FooterInfoBar();
      // The first cell is re-evaluated on each footer paint, so the counts always show the model's
      // current values.
      footerInfoBar.SetColumnCount(1);

      footerInfoBar.AddCell(() => string.Format(TestSupportSR.TestResultsSummary, DataSource.Failed, DataSource.Passed, DataSource.Count, DataSource.Checked));

      footerInfoBar.AddCell(() =>
      {
        // GetRow returns null for a missing row and the as-cast gives null for other row types, so
        // the cell is empty when no test row is focused.
        var testModel = (gvMainView.GetRow(gvMainView.FocusedRowHandle) as TestResultModel)?.Model;

        if (testModel == null)
          return null;

        var connSupport = testModel.Location.FindConnectionSupport();
        var statusInfo = connSupport.IsOpen ? TestSupportSR.ConnectionInfoStatusConnected : TestSupportSR.ConnectionInfoStatusDisconnected;

        // The database shown is the name of the test's grandparent when one exists, otherwise the
        // connection's Database; the leading tab sets this text apart from the summary.
        return "\t" + string.Format(TestSupportSR.TestResultsConnectionInfo, connSupport.GetDisplayName(), statusInfo, testModel.Parent?.Parent?.Name ?? connSupport.Database);
      });
    }

    public TestResultsModel DataSource
    {
      get => dataSource;
      // Compares by reference and moves the PropertyChanged handler from the old model to the new
      // one, so assigning the same instance twice never subscribes twice, and null simply
      // detaches.
      set
      {
        if (dataSource != value)
        {
          if (dataSource != null)
            dataSource.PropertyChanged -= DataSource_PropertyChanged;

          dataSource = value;

          if (dataSource != null)
            dataSource.PropertyChanged += DataSource_PropertyChanged;
        }
      }
    }

    private void InitComboBoxItem()
    {
      riImageComboBox.SmallImages = ServiceManager.Images.ImageList;
      AddComboBoxItem(TestStatus.None);
      AddComboBoxItem(TestStatus.Pending);
      AddComboBoxItem(TestStatus.Executing);
      AddComboBoxItem(TestStatus.Succeeded);
      AddComboBoxItem(TestStatus.Failed);
      AddComboBoxItem(TestStatus.Aborted);
      AddComboBoxItem(TestStatus.Error);
      AddComboBoxItem(TestStatus.NotExecuted);
    }

    /// <summary>
    /// Expects DataSource to be non-null. Run Checked needs at least one checked test and Run All
    /// needs at least one row, and both are off while a run is in progress, when only Stop is
    /// enabled.
    /// </summary>
    private void UpdateUI()
    {
      btRunCheckedTests.Enabled = !DataSource.IsRunning && DataSource.Checked > 0;
      btRunAllTests.Enabled = !DataSource.IsRunning && DataSource.Count > 0;
      btStopTests.Enabled = DataSource.IsRunning;

      if (DataSource.IsRunning)
      {
        riProgress.Minimum = 0;
        // With eight tests the bar spans 0 to 8, so a Progress of 3 shows three eighths filled.
        riProgress.Maximum = DataSource.Count;
        riProgress.Step = 1;

        // Resets to zero each time a run starts, so a previous run's value is not shown.
        biProgress.EditValue = 0;
        biProgress.Visibility = BarItemVisibility.Always;
      }
      else
      {
        biProgress.Visibility = BarItemVisibility.Never;
      }
    }

    private void AddComboBoxItem(TestStatus status)
    {
      var imageIndex = ServiceManager.Images.GetImageIndex(TestStatusExtensions.ToResultCode(status), SkinColors.Blue);
      var testStatus = TestStatusExtensions.GetStatusText(status);

      var imageItem = new ImageComboBoxItem(testStatus, status, imageIndex);
      riImageComboBox.Items.Add(imageItem);

      // Only the NotExecuted label sets the width of the status column; a label measured at 80
      // pixels gives a width of 105, leaving 25 pixels for the status image and padding.
      if (status == TestStatus.NotExecuted)
      {
        var documentRect = TextRenderer.MeasureText(testStatus, testsGrid.Font);
        statusColumn.Width = documentRect.Width + 25;
      }
    }

    private void BtRunTests_ItemClick(object sender, ItemClickEventArgs e)
    {
      RunChecked?.Invoke(this, EventArgs.Empty);
    }

    private void BtRunSelected_ItemClick(object sender, ItemClickEventArgs e)
    {
      RunSelected?.Invoke(this, EventArgs.Empty);
    }

    private void BtOpenTest_ItemClick(object sender, ItemClickEventArgs e)
    {
      // A negative handle means no data row is focused, so nothing is raised.
      if (gvMainView.FocusedRowHandle >= 0 && OpenTest != null)
      {
        OpenTest(this, new EventArgs<TestViewModel>((TestViewModel) gvMainView.GetRow(gvMainView.FocusedRowHandle)));
      }
    }

    private void BtRunAllTests_ItemClick(object sender, ItemClickEventArgs e)
    {
      RunAll?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler Stop;
    public event EventHandler RunAll;
    public event EventHandler RunSelected;
    public event EventHandler RunChecked;
    public event EventHandler<EventArgs<TestViewModel>> OpenTest;
    public event EventHandler<EventArgs<TestViewModel>> CheckedChanged;
    public event EventHandler<EventArgs<IEnumerable<TestViewModel>>> SelectionChanged;

    private void RiCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
      // Posts the in-place check editor's value straight to the row, so CellValueChanged fires on
      // the click itself and not only when the cell loses focus.
      gvMainView.PostEditor();
    }

    private void TestsGrid_DataSourceChanged(object sender, EventArgs e)
    {
      UpdateUI();
    }

    private void GvMainView_DoubleClick(object sender, EventArgs e)
    {
      var pt = testsGrid.PointToClient(Control.MousePosition);
      GridHitInfo hitInfo = gvMainView.CalcHitInfo(pt);
      // A double-click on the check column is left to toggle the box and does not open the test.
      if (hitInfo.Column != checkColumn)
      {
        if (hitInfo.InRow || hitInfo.InRowCell)
        {
          var model = gvMainView.GetRow(hitInfo.RowHandle) as TestResultModel;
          if (model != null)
            OpenTest?.Invoke(this, new EventArgs<TestViewModel>(model));
        }
      }
    }

    private void GvMainView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
      if (e.Column == checkColumn)
      {
        // Raised only for the check column; any other edited cell just refreshes the buttons
        // below.
        CheckedChanged?.Invoke(this, new EventArgs<TestViewModel>(gvMainView.GetRow(e.RowHandle) as TestResultModel));
      }

      UpdateUI();
    }

    private void GvMainView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      btOpenTest.Enabled = gvMainView.FocusedRowHandle >= 0;
      // The context menu is only shown when the grid has rows and the click lands on the empty
      // area below them.
      if (testsGrid.DataSource != null && ((IList)testsGrid.DataSource).Count > 0 && e.HitInfo.HitTest == GridHitTest.EmptyRow)
        gridMenu.ShowPopup(barManager, testsGrid.PointToScreen(e.Point));
    }

    private void GvMainView_KeyDown(object sender, KeyEventArgs e)
    {
      // Ctrl+R respects the button's enabled state, so it cannot start a run while one is active
      // or while nothing is checked.
      if (btRunCheckedTests.Enabled && e.KeyCode == Keys.R && e.Control)
        BtRunTests_ItemClick(sender, null);
    }

    private void BtStopTests_ItemClick(object sender, ItemClickEventArgs e)
    {
      Stop?.Invoke(this, EventArgs.Empty);
    }

    private void GvMainView_CustomDrawFooter(object sender, RowObjectCustomDrawEventArgs e)
    {
      // Draws the standard footer first, then shrinks its bounds by 8 pixels on each side, so a
      // 400 by 40 area becomes 384 by 24 for the info text; setting Handled stops the grid from
      // painting over it.
      e.Painter.DrawObject(e.Info);

      var r = e.Bounds;
      r.Inflate(-8, -8);

      footerInfoBar.Draw(e.Cache, r, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache));
      e.Handled = true;
    }

    private void GvMainView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      // Sends a copied array of the selected rows, so handlers get a fixed list even if the
      // selection changes later.
      SelectionChanged?.Invoke(this,
        new EventArgs<IEnumerable<TestViewModel>>(gvMainView.GetSelectedRows().Select(f => (TestResultModel)gvMainView.GetRow(f)).ToArray()));
    }

    private void DataSource_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(TestResultsModel.Progress):
          // Moves the toolbar progress bar within the range that UpdateUI set when the run
          // started.
          biProgress.EditValue = DataSource.Progress;
          break;

        case nameof(TestResultsModel.Failed):
        case nameof(TestResultsModel.Checked):
        case nameof(TestResultsModel.Passed):
          // These counts only feed the footer text, so recalculating the summary is enough to
          // repaint them.
          gvMainView.UpdateSummary();
          break;

        case nameof(TestResultsModel.IsRunning):
          UpdateUI();
          break;
      }
    }
  }
}

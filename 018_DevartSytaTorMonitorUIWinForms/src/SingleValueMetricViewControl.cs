/*
 * Control for a single metric value: a large value label with a title under it and, when the view
 * asks for a history of points, a bar chart of recent values. OnViewChanged fills the labels and
 * may create a RealtimeMetricSeries styled from the palette built in the constructor.
 * OnDataUpdated refreshes the label and advances the series, and the text's length picks a smaller
 * font for longer values.
 */
using Devart.SytaTor.Monitor.Client;
using Devart.Shell;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Devart.SytaTor.Monitor.UI.WinForms {
   public class SingleValueMetricViewControl: MetricViewControl{
      private RealtimeMetricSeries metricSeries;
      private readonly DLabelControl lbValue;
      private readonly DLabelControl lbTitle;
      private readonly ChartControl chartControl;
       public SingleValueMetricViewControl
       (string name){   
      this.Name = "singleValueMetricViewControl_" + name;
      DTableLayoutPanel tlpMain = new DTableLayoutPanel()
      {
         Name = "tlpMain_" + name,
         Padding = Paddings.DefaultPadding
      };
      tlpMain.SuspendLayout();
      tlpMain.InitColumnStyles(1, (0, new ColumnStyle(SizeType.Percent, 100f)));
      // There are three rows: the value label, the title, and the chart row, which gets the
      // percentage style so it takes the height left over.
      tlpMain.InitRowStyles(3, (2, new RowStyle(SizeType.Percent, 100f)));
      this.lbValue = new DLabelControl()
      {
         Name = "lbValue_" + name,
         Anchor = AnchorStyles.Left | AnchorStyles.Right,
         AutoSizeMode = LabelAutoSizeMode.None
      };
      this.lbValue.Appearance.TextOptions.VAlignment = VertAlignment.Bottom;
      this.lbValue.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
      // The label has a fixed height and no auto sizing, so text wider than the label is cut with
      // an ellipsis.
      this.lbValue.Height = 34;
      tlpMain.Controls.Add(this.lbValue, 0, 0);
      this.lbTitle = new DLabelControl()
      {
         Name = "lbTitle_" + name
      };
      tlpMain.Controls.Add(Paddings.Stick(this.lbTitle, AnchorStyles.Top), 0, 1);
      this.chartControl = new ChartControl()
      {
         Name = "chartControl_" + name,
         Dock = DockStyle.Fill,
         Margin = Paddings.DefaultMargin
      };
      this.chartControl.Padding.All = 0;
      this.chartControl.BorderOptions.Visibility = DefaultBoolean.False;
      this.chartControl.Legend.Visibility = DefaultBoolean.False;
      // These colors are read once here. The bar color in OnViewChanged indexes this list, so
      // ColorIndex 0, 1 and 2 pick gray, red and blue.
      Palette chartPalette = new Palette("DevartSkin")
      {
         ServiceManager.VisualStyle.GetColor(SkinColors.Gray),
         ServiceManager.VisualStyle.GetColor(SkinColors.Red),
         ServiceManager.VisualStyle.GetColor(SkinColors.Blue)
      };
      this.chartControl.PaletteRepository.RegisterPalette(chartPalette);
      this.chartControl.PaletteName = chartPalette.Name;
      tlpMain.Controls.Add(Paddings.Indent(this.chartControl, AnchorStyles.Top, 2), 0, 2);
      tlpMain.ResumeLayout();
      this.Controls.Add(tlpMain);
   }
    protected override void OnVisualStyleChanged(IVisualStyleService visualStyleService)
{
   base.OnVisualStyleChanged(visualStyleService);
   // Replaces the window background set by the base call with the WindowWhite skin color.
   this.BackColor = visualStyleService.GetColor(SkinColors.WindowWhite);
   this.lbTitle.Appearance.ForeColor = visualStyleService.GetColor(SkinColors.WebText);
}
    protected override void OnDataUpdated(IMetricView view, IMetricDataUpdatedEventArgs args){
      string str = this.GetValueText();
      this.lbValue.Text = str;
      this.lbValue.Appearance.FontSizeDelta = GetFontSizeDelta(str);
      if (this.metricSeries != null)
      {
         // The series exists only when the view has a positive NumberOfPoints. BeginInit and
         // EndInit wrap the point changes so the chart applies them together, and finally keeps
         // EndInit paired even if Update throws.
         this.chartControl.BeginInit();
         try
         {
            this.metricSeries.Update();
         }
         finally
         {
            this.chartControl.EndInit();
         }
      }
}

      protected override void OnViewChanged(IMetricView view){
      SingleValueMetricView singleView = (SingleValueMetricView) view;
      this.lbTitle.Text = singleView.Title?.ToString();
      string str = this.GetValueText();
      this.lbValue.Text = str;
      this.lbValue.Appearance.FontSizeDelta = GetFontSizeDelta(str);
      // With zero or fewer points only the labels are shown and no series is created, so
      // OnDataUpdated skips the chart.
      if (singleView.NumberOfPoints <= 0)
         return;
      this.metricSeries = new RealtimeMetricSeries(view, ViewType.Bar)
      {
         NumberOfPoints = singleView.NumberOfPoints
      };
      BarSeriesView barSeriesView = (BarSeriesView) this.metricSeries.View;
      barSeriesView.BarWidth = 0.5;
      barSeriesView.Border.Visibility = DefaultBoolean.False;
      ((SeriesViewBase) barSeriesView).Color = this.chartControl.PaletteRepository[this.chartControl.PaletteName][singleView.ColorIndex].Color;
      ((FillStyle2D) barSeriesView.FillStyle).FillMode = DevExpress.XtraCharts.FillMode.Solid;
      this.chartControl.Series.Add(this.metricSeries);
      // The diagram is read after the bar series is added and is cast to XYDiagram.
      XYDiagram diagram = (XYDiagram) this.chartControl.Diagram;
      diagram.Margins.All = 0;
      diagram.AxisX.Visibility = DefaultBoolean.False;
      diagram.AxisY.GridLines.Visible = false;
      diagram.AxisY.Visibility = DefaultBoolean.False;
      ((XYDiagramPaneBase) diagram.DefaultPane).BorderVisible = false;
}
       private string GetValueText(){
      // Reads the control's current View rather than a passed view; null data shows as N/A.
      object obj = ((SingleValueMetricView) this.View).Data;
      return obj == null ? "N/A" : obj.ToString();
}
      private static int GetFontSizeDelta(string value){
      // Lengths up to 8 get the largest delta, 12, and 19 or more get 0. For example, "12345.678"
      // has 9 characters and gets 11, while "N/A" gets 12.
      switch (value.Length)
      {
         case 9:
            return 11;
         case 10:
            return 8;
         case 11:
            return 7;
         case 12:
            return 5;
         case 13:
         case 14:
            return 4;
         case 15:
            return 3;
         case 16:
         case 17:
         case 18:
            return 1;
         default:
            return value.Length <= 8 ? 12 : 0;
      }
}
   }
}

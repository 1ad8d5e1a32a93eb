/*
 * Shows one metric view, and the views nested under it, as a live chart with a title label above
 * it and an optional drop-down selector beside the title. When the view changes, the old series
 * for that view's subtree are removed and AddView walks the tree again: group views recurse into
 * their children, a selector view is handed to the drop-down, and every other view becomes a bar
 * or area series. Data updates refresh only the series of the view that changed, and they also set
 * the Y axis range. If the view carries an error message, it is shown centered over the chart in
 * place of the legend. The maxY field, shared between OnDataUpdated and SetChartSettings, decides
 * whether the axis settings are applied again on each update.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Monitor.Client;
using Devart.Shell;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraCharts;

namespace Devart.SytaTor.Monitor.UI.WinForms
{
    public class ChartMetricViewControl : MetricViewControl
    {
        /// <summary>
        /// Upper Y bound read from the view in SetChartSettings; while it is null, every data
        /// update applies the chart settings again.
        /// </summary>
        private object maxY;
        private readonly DLabelControl lbTitle;
        private readonly DropDownSelector selector;
        private readonly ChartControl chartControl;
        private readonly TextAnnotation errorAnnotation;

        public ChartMetricViewControl(string name)
        {
            var tlpMain = new DTableLayoutPanel
            {
                Name = "tlpMain_" + name
            };
            tlpMain.SuspendLayout();
            // The grid has two rows and two columns: the title goes at (0,0), the selector at
            // (1,0), and the chart fills row 1 across both columns.
            tlpMain.InitColumnStyles(2, (1, new ColumnStyle(SizeType.Percent, 100f)));
            tlpMain.InitRowStyles(2, (1, new RowStyle(SizeType.Percent, 100f)));
            tlpMain.Padding = Paddings.DefaultPadding;

            this.lbTitle = new DLabelControl
            {
                Name = "lbTitle_" + name
            };
            this.lbTitle.Appearance.FontSizeDelta = 4;
            tlpMain.Controls.Add(this.lbTitle, 0, 0);

            this.chartControl = new ChartControl
            {
                Name = "chartControl_" + name,
                Dock = DockStyle.Fill,
                Margin = Paddings.DefaultMargin
            };
            this.chartControl.Padding.All = 0;
            this.chartControl.BorderOptions.Visibility = DefaultBoolean.False;
            this.chartControl.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Right;
            this.chartControl.Legend.Direction = LegendDirection.LeftToRight;
            this.chartControl.Legend.UseCheckBoxes = true;
            this.chartControl.Legend.Border.Visibility = DefaultBoolean.False;
            tlpMain.SetColumnSpan(this.chartControl, 2);
            tlpMain.Controls.Add(this.chartControl, 0, 1);

            // Starts hidden; OnDataUpdated shows it only while the view has an error message.
            this.errorAnnotation = new TextAnnotation
            {
                Name = "errorAnnotation",
                ConnectorStyle = AnnotationConnectorStyle.None,
                ShapeKind = ShapeKind.RoundedRectangle,
                Visible = false
            };
            this.chartControl.Annotations.Add(this.errorAnnotation);

            // Stays hidden until Selector_ItemsChanged finds more than one item.
            this.selector = new DropDownSelector(name)
            {
                Name = "selector_" + name,
                Anchor = AnchorStyles.Right,
                Visible = false
            };
            tlpMain.Controls.Add(this.selector, 1, 0);

            tlpMain.ResumeLayout();
            this.Controls.Add(tlpMain);

            this.selector.ItemsChanged += this.Selector_ItemsChanged;
        }

        protected override void OnVisualStyleChanged(IVisualStyleService visualStyleService)
        {
            base.OnVisualStyleChanged(visualStyleService);

            this.BackColor = visualStyleService.GetColor(SkinColors.Common);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Keeps the error annotation centered after a resize.
            this.UpdateAnnotationPosition();
        }

        protected override void OnDataUpdated(IMetricView view, IMetricDataUpdatedEventArgs args)
        {
            this.UpdateSeries(view, args.Overwrite);

            // SetChartSettings copies the view's MaxY into maxY. A null MaxY makes this run on
            // every update; otherwise it runs again only on a view change.
            if (this.maxY == null)
            {
                this.SetChartSettings((ILineChartMetricView)this.View);
            }

            // A non-empty error message hides the legend and shows the message. A null or empty
            // message, or a view of another type, brings the legend back and hides the annotation.
            if (view is LineChartMetricView lineChartMetricView && !string.IsNullOrEmpty(lineChartMetricView.ErrorMessage))
            {
                this.errorAnnotation.Text = lineChartMetricView.ErrorMessage;
                // The annotation is positioned before it is made visible, so it first appears
                // already centered.
                this.UpdateAnnotationPosition();
                this.errorAnnotation.Visible = true;
                this.chartControl.Legend.Visibility = DefaultBoolean.False;
            }
            else
            {
                this.chartControl.Legend.Visibility = DefaultBoolean.True;
                this.errorAnnotation.Visible = false;
            }
        }

        protected override void OnViewChanged(IMetricView view)
        {
            // The new view's whole subtree replaces its old series, and then the axis settings are
            // read from the new view.
            var lineChartMetricView = (ILineChartMetricView)view;

            this.ClearSeries(lineChartMetricView);
            this.SetChartSettings(lineChartMetricView);
        }

        private void AddMetricViewSeries(LineChartMetricView metricView)
        {
            // A view of type OneArea is drawn as an area; every other chart type falls back to
            // bars.
            ViewType dxType = ViewType.Bar;
            if (metricView.ChartType == ChartType.OneArea)
            {
                dxType = ViewType.Area;
            }

            // Every series is created with NumberOfPoints set to 60.
            var series = new RealtimeMetricSeries(metricView, dxType)
            {
                NumberOfPoints = 60
            };
            if (series.View is AreaSeriesViewBase areaSeriesViewBase)
            {
                // A half-transparent area lets the series drawn behind it stay visible.
                areaSeriesViewBase.Transparency = 50;
            }

            this.chartControl.Series.Add(series);
            this.Subscribe(metricView, true);
        }

        private void AddMetricGroupView(ChartMetricGroupView metricView)
        {
            // A group adds no series of its own. Its children are added recursively, so nested
            // groups end up as one flat set of series.
            if (metricView.HasChildren)
            {
                foreach (var childView in metricView.Views)
                {
                    this.AddView(childView);
                }
            }

            this.Subscribe(metricView, true);
        }

        private void AddView(IMetricView view)
        {
            // Dispatches on the runtime type. Any view that is neither a group nor a selector must
            // be a LineChartMetricView, or the cast throws.
            switch (view)
            {
                case ChartMetricGroupView chartMetricGroupView:
                    this.AddMetricGroupView(chartMetricGroupView);
                    break;
                case MetricDataSelectorView metricDataSelectorView:
                    this.selector.View = metricDataSelectorView;
                    break;
                default:
                    this.AddMetricViewSeries((LineChartMetricView)view);
                    break;
            }
        }

        private void ClearSeries(ILineChartMetricView metricView)
        {
            // BeginInit and EndInit batch the removals and re-adds into one chart update; the
            // finally block makes EndInit run even if AddView throws.
            this.chartControl.BeginInit();

            try
            {
                // Walking the list from the end means RemoveAt never shifts an index that is still
                // to be visited.
                for (var i = this.chartControl.Series.Count - 1; i >= 0; i--)
                {
                    // The series of the given view and of every view below it are removed, as
                    // AddView adds them all again; every series must be a RealtimeMetricSeries or
                    // the cast throws.
                    IMetricView owner = ((RealtimeMetricSeries)this.chartControl.Series[i]).MetricView;
                    while (owner != null && owner != metricView)
                        owner = owner.Parent;
                    if (owner != null)
                        this.chartControl.Series.RemoveAt(i);
                }

                this.AddView(metricView);
            }
            finally
            {
                this.chartControl.EndInit();
            }

            // The title is read from this.View, not from the view that was passed in.
            this.lbTitle.Text = this.View.Title?.ToString();
        }

        private void SetChartSettings(ILineChartMetricView metricView)
        {
            // The X axis is hidden and has no side margins, so the points span the full chart
            // width.
            var diagram = (XYDiagram)this.chartControl.Diagram;

            diagram.Margins.All = 0;
            diagram.AxisX.WholeRange.AutoSideMargins = false;
            diagram.AxisX.WholeRange.SideMarginsValue = 0;
            diagram.AxisX.Visibility = DefaultBoolean.False;
            diagram.AxisY.GridLines.LineStyle.DashStyle = DashStyle.Dot;

            // With MaxY set to 100, the Y axis is fixed at 0 to 100 with no side margins. With a
            // null MaxY the Y axis keeps its automatic range.
            this.maxY = metricView.MaxY;
            if (this.maxY != null)
            {
                diagram.AxisY.WholeRange.Auto = false;
                diagram.AxisY.WholeRange.SetMinMaxValues(0, this.maxY);
                diagram.AxisY.WholeRange.AutoSideMargins = false;
                diagram.AxisY.WholeRange.SideMarginsValue = 0;
            }
        }

        private void UpdateSeries(IMetricView view, bool overwrite)
        {
            this.chartControl.BeginInit();

            try
            {
                // Only series built for this exact view instance are updated. When overwrite is
                // set, their points are cleared first, so Update starts from an empty series.
                foreach (RealtimeMetricSeries series in this.chartControl.Series)
                {
                    if (series.MetricView == view)
                    {
                        if (overwrite)
                        {
                            series.Points.Clear();
                        }

                        series.Update();
                    }
                }
            }
            finally
            {
                this.chartControl.EndInit();
            }
        }

        private void UpdateAnnotationPosition()
        {
            // A resize can arrive before the constructor has assigned the annotation; in that case
            // there is nothing to position yet.
            if (this.errorAnnotation == null)
                return;

            var shapePosition = (FreePosition)this.errorAnnotation.ShapePosition;

            shapePosition.InnerIndents.Bottom = 0;
            // The annotation is centered: a 400-pixel-wide chart and a 100-pixel-wide annotation
            // give a left indent of 150 pixels, which ScaleDPI then de-scales.
            shapePosition.InnerIndents.Left = this.ScaleDPI.DeScaleHorizontal((this.chartControl.Width - this.errorAnnotation.Width) / 2);
            shapePosition.InnerIndents.Right = 0;
            shapePosition.InnerIndents.Top = this.ScaleDPI.DeScaleVertical((this.chartControl.Height - this.errorAnnotation.Height) / 2);
        }

        private void Selector_ItemsChanged(object sender, EventArgs e)
        {
            // With zero or one option there is nothing to choose, so the drop-down appears only
            // when it has two or more items.
            this.selector.Visible = this.selector.ItemsCount > 1;
        }
    }
}

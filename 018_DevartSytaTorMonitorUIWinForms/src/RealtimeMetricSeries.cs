/*
 * Chart series that keeps a fixed window of a metric view's latest values. The first Update seeds
 * the window; each later call shifts the values one point left and writes the new value at the
 * end.
 */
using System;
using System.Linq;
using DevExpress.XtraCharts;
using DevExpress.Utils;
using Devart.SytaTor.Monitor.Client;

namespace Devart.SytaTor.Monitor.UI.WinForms {
   public class RealtimeMetricSeries: Series{
   public RealtimeMetricSeries(IMetricView view, ViewType seriesType): base(view.Title?.ToString(), seriesType){
      this.CrosshairEnabled = DefaultBoolean.False;
      this.MetricView = view;
   }
   public object MaxY {
      get {
         return (this.MetricView as LineChartMetricView)?.MaxY;
      }
   }
   public IMetricView MetricView {
      get {
         return this.metricView;
      }
      private set {
         this.metricView = value;
      }
   }
   public int NumberOfPoints {
      get {
         return this.numberOfPoints;
      }
      set{
         this.numberOfPoints = value;
      }
   }
   public void Update(){
      object obj = this.MetricView.Data;
      // Missing data is plotted as 0.
      if (obj == null || obj == DBNull.Value)
         obj = 0.0;
      LineChartMetricView viewData = this.MetricView as LineChartMetricView;
      if (viewData != null && !string.IsNullOrEmpty(viewData.ErrorMessage))
         return;
      SeriesPointCollection points = this.Points;
      // For example, on the first call with NumberOfPoints 4, arguments 4, 3 and 2 get value 0 and
      // argument 1 gets the current value; the X axis is then reversed.
      if (points.Count == 0)
      {
         for (int index = 1; index < this.NumberOfPoints; ++index)
            points.Add(new SeriesPoint(this.NumberOfPoints - index + 1, new double[1]));
         points.Add(new SeriesPoint(1, new object[1]
         {
            obj
         }));
         ((XYDiagramSeriesViewBase) this.View).AxisX.Reverse = true;
      }
      else
      {
         // Arguments stay fixed while values move: values 0, 0, 5, 7 with new data 9 become 0, 5,
         // 7, 9.
         int r = Math.Min(this.NumberOfPoints, points.Count);
         for (int index = 0; index < r - 1; ++index)
            points[index].Values[0] = points[index + 1].Values[0];
         points[r - 1].Values[0] = Convert.ToDouble(obj);
      }
   }
    private IMetricView metricView;

    private int numberOfPoints;
}
}

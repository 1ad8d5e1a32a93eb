/*
 * Base control bound to one metric view. Setting View moves the Changed and DataUpdated handlers
 * from the old view to the new one, then calls OnViewChanged. The view's events reach the virtual
 * OnViewChanged and OnDataUpdated hooks, which subclasses override. GetViewControl is the factory
 * that composite subclasses use to build a child control for a nested view.
 */
using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.Monitor.Client;

namespace Devart.SytaTor.Monitor.UI.WinForms {
    public class MetricViewControl: Devart.Shell.Controls.ScalableControl, IMetricViewControl {
           /// <summary>
           /// Protected, so instances come only from subclasses, such as those built in
           /// GetViewControl.
           /// </summary>
           protected MetricViewControl(){
           }
           public IMetricView View {
    get {
      return  this.currentView;
   }
   set
   {
      // Assigning the same view again stops here, so handlers stay as they are and OnViewChanged
      // does not run again.
      if (this.currentView == value)
         return;
      // The old view is detached before the swap so its later events no longer reach this control;
      // Subscribe ignores null.
      this.Subscribe(this.currentView, false);
      this.currentView = value;
      this.Subscribe(this.currentView, true);
      this.OnViewChanged(this.currentView);
   }
}

    protected override void OnVisualStyleChanged(IVisualStyleService visualStyleService){
      this.BackColor = visualStyleService.GetColor(SkinColors.WindowBackground);
      this.ForeColor = visualStyleService.GetColor(SkinColors.WindowText);
}
   protected override void OnLoad(EventArgs e){
      base.OnLoad(e);
      OnVisualStyleChanged(ServiceManager.VisualStyle);
}
    protected override void Dispose(bool disposing){
      // The control owns its view: it is unsubscribed and, if disposable, disposed along with the
      // control.
      if (disposing)
      {
         Subscribe(currentView, false);
         (currentView as IDisposable)?.Dispose();
      }
      base.Dispose(disposing);
}

    protected virtual IMetricViewControl GetViewControl(IMetricView view){
    Type t = view.GetType();
   MetricViewControl vc;
   // The match is on the exact runtime type, so a subclass of a listed view falls through to
   // NotSupportedException. ChartMetricGroupView and LineChartMetricView both get a
   // ChartMetricViewControl.
   if (t == typeof(ChartMetricGroupView))
      vc = new ChartMetricViewControl(view.Name);
   else
      if (t == typeof(GridMetricView))
         vc = new GridMetricViewControl(view.Name);
      else
         if (t == typeof(LineChartMetricView))
            vc = new ChartMetricViewControl(view.Name);
         else
            if (t == typeof(SingleValueMetricView))
               vc = new SingleValueMetricViewControl(view.Name);
            else
               if (t == typeof(SplittedMetricView))
                  vc = new SplittedMetricViewControl(view.Name);
               else
                  if (t == typeof(SqlPlanView))
                     vc = new SqlPlanViewControl();
                  else
                     if (t == typeof(SqlTextView))
                        vc = new SqlTextViewControl(view.Name);
                     else
                        if (t == typeof(TabbedMetricView))
                           vc = new TabbedMetricViewControl(view.Name);
                        else
                           throw new NotSupportedException("View is not supported!");
   // Setting View subscribes the child and runs its OnViewChanged, so the child is set up before
   // it is returned.
   vc.View = view;
   vc.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   vc.AutoScaleMode = AutoScaleMode.Font;
   return vc;
}

    protected virtual void OnDataUpdated(IMetricView view, IMetricDataUpdatedEventArgs args){
}

    protected virtual void OnViewChanged(IMetricView view){
}

    protected void Subscribe(IMetricView view, bool subscribe = true){
      if (view == null)
         return;
      if (subscribe)
      {
         // Drops a handler attached before, so a view rebuilt into the control again is handled once.
         view.Changed -= HandleViewChanged;
         view.DataUpdated -= HandleDataUpdated;
         view.Changed += HandleViewChanged;
         view.DataUpdated += HandleDataUpdated;
      }
      else
      {
         view.Changed -= HandleViewChanged;
         view.DataUpdated -= HandleDataUpdated;
      }
}
      private IMetricView currentView;

      private void HandleViewChanged(object sender, EventArgs e) {
      // The sender is cast to IMetricView, so it must be the view itself or the cast throws.
      OnViewChanged((IMetricView) sender);
}
      private void HandleDataUpdated(object sender , IMetricDataUpdatedEventArgs e){
      OnDataUpdated((IMetricView) sender, e);
}
   }
}

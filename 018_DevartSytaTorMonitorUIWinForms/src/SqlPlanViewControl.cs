/*
 * Shows an SQL execution plan from a metric view in a query profiler control resolved from the
 * container for the view's provider. The profiler control is created only when the view is set, so
 * commands report NotSupported before that. Each data update parses the plan text and shows the
 * resulting plan element.
 */
using Devart.SytaTor.Monitor.Client;
using Devart.SytaTor.QueryProfiler;
using Devart.Shell;
using System.IO;
using System.Windows.Forms;


namespace Devart.SytaTor.Monitor.UI.WinForms {
   public class SqlPlanViewControl: MetricViewControl, ICommandTarget{
      private IQueryProfiler queryProfiler;
      private IQueryProfilerControl profilerControl;

      public SqlPlanViewControl(){
   }
   public CommandStatus UpdateCommand(ICommand command, object instance){
       ICommandTarget commandTarget = this.profilerControl as ICommandTarget;
      return commandTarget == null ? CommandStatus.NotSupported : commandTarget.UpdateCommand(command, instance);
}
       public CommandStatus InvokeCommand(ICommand command, object instance){
       ICommandTarget commandTarget = this.profilerControl as ICommandTarget;
      return commandTarget == null ? CommandStatus.NotSupported : commandTarget.InvokeCommand(command, instance);
}
       protected override void OnDataUpdated(IMetricView view, IMetricDataUpdatedEventArgs args){
      if (view.Data == null)
         return;
      SqlPlanView sqlPlanView = (SqlPlanView) view;
      // The profiler service is resolved on the first update that carries data and is kept for
      // later updates.
      if (this.queryProfiler == null)
         this.queryProfiler = ServiceManager.GetContainer(sqlPlanView.ProviderId).Resolve<IQueryProfiler>();
      StringReader reader = new StringReader(view.Data.ToString());
      IQueryProfilerElement profilerElement = this.queryProfiler.ReadPlan(reader);
      // Plan text that yields no element leaves the current display in place.
      if (profilerElement == null)
         return;
      ((IQueryProfilerDocumentView) this.profilerControl).ShowItem(profilerElement, ProfilerElementType.Plan);
}
       protected override void OnViewChanged(IMetricView view){
      this.InitializeProfiler((SqlPlanView) view);
}
       private void InitializeProfiler(SqlPlanView view){
      IIocContainer container = ServiceManager.GetContainer(view.ProviderId);
      this.profilerControl = container.Resolve<IQueryProfilerControl>();
      this.profilerControl.IsBorderVisible = view.BorderVisible;
      this.profilerControl.IsQueryTextVisible = true;
      this.profilerControl.MaxHistoryCapacity = 1;
      this.profilerControl.ReadOnly = true;
      // Adds the resolved control so it fills this one; this runs after the properties above are
      // set.
      this.InitializeComponent(view.Name);
}

      private void InitializeComponent(string name){
      Control control = (Control) this.profilerControl;
      this.SuspendLayout();
      try
      {
         control.Dock = DockStyle.Fill;
         control.Name = "profilerControl_" + name;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(control);
         this.Name = "sqlPlanViewControl_" + name;
         this.Size = new System.Drawing.Size(798, 464);
      }
      finally
      {
         this.ResumeLayout(false);
      }
}
   }
}

/*
 * Hosts nested metric views as tabs of a tab control that fills this control. AddView builds a
 * child control through GetViewControl and adds it as a tab keyed by the view's name and labeled
 * with its title.
 */
using Devart.SytaTor.Monitor.Client;
using Devart.Shell.Controls;
using System.Windows.Forms;


namespace Devart.SytaTor.Monitor.UI.WinForms {
public class TabbedMetricViewControl: MetricViewControl{
   private System.ComponentModel.IContainer components = null;
   private TabbedViewControl metricsTabControl;
   public TabbedMetricViewControl(string name){
      this.InitializeComponent(name);
}
      private void AddView(IMetricView view) {
      Control control = (Control) this.GetViewControl(view);
      control.Dock = DockStyle.Fill;
      this.metricsTabControl.AddTab(view.Name, view.Title.ToString(),null, control);
}
    protected override void Dispose(bool disposing){
      if (disposing && this.components != null)
         this.components.Dispose();
      base.Dispose(disposing);
}
      private void InitializeComponent(string name){
      this.metricsTabControl = new TabbedViewControl();
      this.SuspendLayout();
      this.metricsTabControl.HeaderHeight = 28;
      this.metricsTabControl.Location = new System.Drawing.Point(0, 0);
      this.metricsTabControl.Dock = DockStyle.Fill;
      this.metricsTabControl.Name = "tcMain_" + name;
      this.metricsTabControl.TabIndex = 0;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.metricsTabControl);
      this.Name = "tabbedMetricViewControl_" + name;
      this.Size = new System.Drawing.Size(752, 416);
      this.ResumeLayout(false);
}
   }
}

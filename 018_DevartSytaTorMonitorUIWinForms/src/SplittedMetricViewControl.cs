/*
 * Shows two nested metric views in a split container. OnViewChanged builds a child control for
 * each of the first two views through GetViewControl, then applies the view's orientation and
 * split ratio. Commands go to the focused child when that child handles commands.
 */
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.XtraEditors;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Devart.SytaTor.Monitor.Client;


namespace Devart.SytaTor.Monitor.UI.WinForms {
   public class SplittedMetricViewControl: MetricViewControl, ICommandTarget{
   private IContainer components = null;
   private CustomSplitContainer splitter;
   private Control ActiveChild() {
      IContainerControl containerControl = this.splitter.GetContainerControl();
      return containerControl?.ActiveControl;
   }
   public SplittedMetricViewControl(string name){
      this.InitializeComponent(name);
}
    public CommandStatus UpdateCommand(ICommand command, object instance){
    ICommandTarget commandTarget = this.ActiveChild() as ICommandTarget;
   // Returns NotSupported when no child is active or the active child is not a command target.
   return commandTarget == null ? CommandStatus.NotSupported : commandTarget.UpdateCommand(command, instance);
}

    public CommandStatus InvokeCommand(ICommand command, object instance){
    ICommandTarget commandTarget = this.ActiveChild() as ICommandTarget;
   return commandTarget == null ? CommandStatus.NotSupported : commandTarget.InvokeCommand(command, instance);
}
    protected override void OnViewChanged(IMetricView view)
{
   this.SuspendLayout();
   try
   {
      SplittedMetricView splittedMetricView = (SplittedMetricView) view;
      int index = 0;
      foreach (IMetricView childView in (splittedMetricView).Views)
      {
         Control viewControl = (Control) this.GetViewControl(childView);
         viewControl.Dock = DockStyle.Fill;
         if (index == 0)
            this.splitter.Panel1.Controls.Add(viewControl);
         else
            this.splitter.Panel2.Controls.Add(viewControl);
         // Stops after the second child, so with three views the third gets no control.
         if (++index > 1)
            break;
      }
      // The splitter's Horizontal flag is the inverse of the view's IsVertical.
      this.splitter.Horizontal = !splittedMetricView.IsVertical;
      this.splitter.SplitRatio = splittedMetricView.SplitRatio;
   }
   finally
   {
      // Layout resumes in finally so it is restored even if building a child throws.
      this.ResumeLayout(true);
   }
}

    protected override void Dispose(bool disposing){
      if (disposing && this.components != null)
         this.components.Dispose();
      base.Dispose(disposing);
}

      private void InitializeComponent(string name) {
      splitter = new CustomSplitContainer();
      splitter.BeginInit();
      splitter.SuspendLayout();
      SuspendLayout();
      splitter.Dock = DockStyle.Fill;
      splitter.Location = new Point(0, 0);
      splitter.Margin  = new Padding(0);
      splitter.Name = "splitter_" + name;
      splitter.Size = new Size(973, 546);
      splitter.TabIndex = 0;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(splitter);
      Name = "splittedMetricViewControl_" + name;
      Size = new Size(973, 546);
      splitter.EndInit();
      splitter.ResumeLayout(false);
      ResumeLayout(false);
}
   }
}

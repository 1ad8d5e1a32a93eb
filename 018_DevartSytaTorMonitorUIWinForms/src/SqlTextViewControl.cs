/*
 * Shows the view's data as text in an SQL code editor created by the shell's text editor service.
 * OnViewChanged applies the read-only and border settings, attaches a language source when that
 * service is registered, and then loads the current data.
 */
using Devart.SytaTor.Monitor.Client;
using Devart.Shell;
using System.Windows.Forms;

namespace Devart.SytaTor.Monitor.UI.WinForms {
   public class SqlTextViewControl: MetricViewControl{
      private ICodeEditor editor;
       
       public SqlTextViewControl(string name){
      this.InitializeComponent(name);
}
      
       protected override void OnDataUpdated(IMetricView view, IMetricDataUpdatedEventArgs args){
      this.editor.Text = view.Data?.ToString();
}
      
       protected override void OnViewChanged(IMetricView view){
      SqlTextView sqlTextView = (SqlTextView) view;
      this.editor.ReadOnly = sqlTextView.ReadOnly;
      this.SetEditorProperty("BorderVisible", sqlTextView.BorderVisible);
      this.CreateEditorSource(sqlTextView);
      // Pushes the current data at once, so the editor fills without waiting for the first
      // DataUpdated event; null data gives null text.
      this.OnDataUpdated(view, new MetricDataUpdatedEventArgs());
}
       private void InitializeComponent(string name){
      this.editor = (ICodeEditor) ServiceManager.TextEditors.CreateEditor(TextEditorType.Sql, null);
      Control control = (Control) this.editor;
      this.SuspendLayout();
      try
      {
         this.SetEditorProperty("Inplaced", true);
         this.SetEditorProperty("GutterVisible", false);
         this.SetEditorProperty("AllowLineBookmarks", true);
         control.Dock = DockStyle.Fill;
         control.Name = "edSqlText_" + name;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(control);
         this.Name = "sqlTextViewControl_" + name;
         this.Size = new System.Drawing.Size(798, 464);
      }
      finally
      {
         this.ResumeLayout(false);
      }
}
       private void CreateEditorSource(SqlTextView view){
      if (!ServiceManager.IsServiceRegistered<ILanguageService>())
         return;
      ILanguageService service = ServiceManager.GetService<ILanguageService>();
      service.CreateEditorSource(this.editor);
}
       private void SetEditorProperty(string name, object value){
      if (!this.editor.IsPropertySupported(name))
         return;
      this.editor.SetProperty(name, value);
}
   }
}

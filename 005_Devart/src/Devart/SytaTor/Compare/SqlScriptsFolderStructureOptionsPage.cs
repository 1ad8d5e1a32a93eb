/*
 * Generate-script options page that hosts one ScriptsFolderStructureOptionsControl filling the
 * page. It moves the control's values to and from the inherited OptionGroup.
 */
using Devart.Shell;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Common.SqlServer;

namespace Devart.SytaTor.Compare
{
	[GenerateScriptOptionPageCategory]
	[OptionPage(Id = "ScriptsFolderStructureOptions", Name = "ScriptsFolderStructureOptionsPage", Resource = typeof(SqlCompareSR), 
		Category = "GenerateScript", Order = 10, Feature = "ScriptsFolderStructureOptions")]
	public class SqlScriptsFolderStructureOptionsPage : ScriptsFolderStructureOptionsPage
	{
		private ScriptsFolderStructureOptionsControl tlpMain;

		public SqlScriptsFolderStructureOptionsPage()
		{
			InitializeComponent();
		}

		#region Overrides

		/// <summary>
		/// The base load runs before the control is filled from OptionGroup.
		/// </summary>
		public override void LoadToControls()
		{
			base.LoadToControls();
			this.tlpMain.SetOptions(OptionGroup);
		}

		/// <summary>
		/// The control writes its values into OptionGroup before the base apply runs, so the base
		/// apply sees the edited values.
		/// </summary>
		public override void ApplyChanges()
		{
			this.tlpMain.GetOptions(OptionGroup);
			base.ApplyChanges();
		}
		#endregion
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tlpMain = new Devart.SytaTor.Compare.ScriptsFolderStructureOptionsControl();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Name = "tlpMain";
            // 
            // ScriptsFolderStructureOptionsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScriptsFolderStructureOptionsPage";
            this.Size = new System.Drawing.Size(420, 291);
            this.Controls.Add(this.tlpMain);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Windows.Forms.Data
{
	/// <summary>
	/// A search box: each change of its text raises <see cref="ApplyFilter"/>, and with
	/// <see cref="ShowCount"/> it shows "filtered of total" as the handler reported them.
	/// </summary>
	public class FilterEdit : UserControl
	{
		private readonly TextBox textBox = new TextBox();
		private readonly Label countLabel = new Label();

		public FilterEdit()
		{
			textBox.Dock = DockStyle.Fill;
			countLabel.Dock = DockStyle.Right;
			countLabel.AutoSize = true;
			countLabel.Visible = false;
			Controls.Add(textBox);
			Controls.Add(countLabel);
			textBox.TextChanged += (sender, e) => UpdateFilter();
		}

		public event EventHandler<ApplyFilterEventArgs> ApplyFilter;

		public bool ShowCount { get; set; }

		/// <summary>
		/// The hint shown over the search box.
		/// </summary>
		public string ToolTip
		{
			get { return toolTip.GetToolTip(textBox); }
			set { toolTip.SetToolTip(textBox, value); }
		}

		private readonly ToolTip toolTip = new ToolTip();

		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value ?? string.Empty; }
		}

		/// <summary>
		/// Applies the current text again, e.g. after the filtered rows changed.
		/// </summary>
		public void UpdateFilter()
		{
			ApplyFilterEventArgs e = new ApplyFilterEventArgs(textBox.Text);
			ApplyFilter?.Invoke(this, e);
			countLabel.Visible = ShowCount && textBox.Text.Length > 0;
			countLabel.Text = string.Format("{0}/{1}", e.FilteredCount, e.TotalCount);
		}
	}
}

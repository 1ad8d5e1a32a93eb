/*
 * Wraps a pick-only combo box as a metric view control. On a view change it refills the items from
 * the view's options, applies the view's selected index, and raises ItemsChanged. A user's pick is
 * written back to the view's SelectedIndex.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Devart.SytaTor.Monitor.Client;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Devart.SytaTor.Monitor.UI.WinForms
{
    public class DropDownSelector : MetricViewControl
    {
        private readonly DComboBoxEdit ddbMain;

        public DropDownSelector(string name)
        {
            this.Name = "dropDownSelector_" + name;
            this.Margin = Paddings.DefaultMargin;

            this.ddbMain = new DComboBoxEdit
            {
                Name = "cbSelector_" + name,
                Width = 80,
                Dock = DockStyle.Fill,
                Properties = { TextEditStyle = TextEditStyles.HideTextEditor }
            };

            // The wrapper takes the combo box's size now and again on every later resize, so
            // parent layouts size it to the box.
            this.Size = ddbMain.Size;
            ddbMain.SizeChanged += this.DdbMain_SizeChanged;
            this.ddbMain.SelectedIndexChanged += this.DdbMain_SelectedIndexChanged;

            this.Controls.Add(this.ddbMain);
        }

        public int ItemsCount => this.ddbMain.Properties.Items.Count;

        public event EventHandler ItemsChanged;

        protected override void OnViewChanged(IMetricView view)
        {
            this.ddbMain.Properties.Items.Clear();

            var metricView = (OptionsListSelectorView)view;
            // If Options is null or not enumerable, the list stays empty.
            var itemsSource = metricView.Options as IEnumerable;

            if (itemsSource != null)
            {
                foreach (var item in itemsSource)
                {
                    this.ddbMain.Properties.Items.Add(item);
                }
            }

            this.ddbMain.SelectedIndex = metricView.SelectedIndex;
            // Raised only after the items are filled, so handlers read the final ItemsCount.
            this.ItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void DdbMain_SizeChanged(object sender, EventArgs e)
        {
            this.Size = this.ddbMain.Size;
        }

        private void DdbMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((MetricDataSelectorView)this.View).SelectedIndex = this.ddbMain.SelectedIndex;
        }
    }
}

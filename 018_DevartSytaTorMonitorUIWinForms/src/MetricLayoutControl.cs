/*
 * Lays out the child views of a layout view in a table, or a single view in one cell. A layout
 * view supplies its column and row counts, a size rule for each row and column, and where each
 * child sits and how many cells it spans. Each child's control is wrapped in a BorderControl, and
 * a one-pixel gap is kept toward neighboring cells. Controls from an earlier layout are kept until
 * this control is disposed. Command queries and invocations go to the view control in the focused
 * cell.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.SytaTor.Monitor.Client;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Monitor.UI.WinForms
{
    public class MetricLayoutControl : MetricViewControl, ICommandTarget
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpMain;
        /// <summary>
        /// Controls taken out of the table on a view change; they are disposed together with this
        /// control.
        /// </summary>
        private readonly List<Control> removedControls = new List<Control>();

        public MetricLayoutControl(string name)
        {
            this.InitializeMetricLayoutControl(name);
            // Double buffering limits flicker while the table is rebuilt.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// With no target control, or one that is not an ICommandTarget, the command reports
        /// NotSupported.
        /// </summary>
        public CommandStatus UpdateCommand(ICommand command, object instance)
        {
            var controlWithCommandTarget = this.GetControlWithCommandTarget() as ICommandTarget;
            if (controlWithCommandTarget == null)
                return CommandStatus.NotSupported;
            
            return controlWithCommandTarget.UpdateCommand(command, instance);
        }

        public CommandStatus InvokeCommand(ICommand command, object instance)
        {
            var controlWithCommandTarget = this.GetControlWithCommandTarget() as ICommandTarget;
            if (controlWithCommandTarget == null)
                return CommandStatus.NotSupported;

            return controlWithCommandTarget.InvokeCommand(command, instance);
        }

        private Control GetControlWithCommandTarget()
        {
            // When the active control is one of the BorderControl wrappers made by SetViewControl,
            // its first child is the wrapped view control. With no active control the result is
            // null.
            return this.tlpMain.GetContainerControl().ActiveControl?.Controls[0];
        }

        protected override void OnViewChanged(IMetricView view)
        {
            this.SuspendLayout();

            try
            {
                // Controls and styles of a previous view are removed before the new one is laid out.
                // The removed controls are disposed with this control, because disposing one also
                // disposes its view, which a re-raised Changed lays out again.
                var oldControls = new Control[this.tlpMain.Controls.Count];
                this.tlpMain.Controls.CopyTo(oldControls, 0);
                this.tlpMain.Controls.Clear();
                this.removedControls.AddRange(oldControls);

                // Styles are cleared as well, so the sizes come only from the new view's
                // constraints.
                this.tlpMain.ColumnStyles.Clear();
                this.tlpMain.RowStyles.Clear();

                // A layout view gets one style for each constraint and places each item in its
                // cell; any other view goes into cell (0, 0).
                if (view is LayoutMetricView layoutMetricView)
                {
                    this.tlpMain.ColumnCount = layoutMetricView.ColumnCount;
                    foreach (var columnConstraint in layoutMetricView.ColumnConstraints)
                    {
                        this.tlpMain.ColumnStyles.Add(new ColumnStyle(ConvertConstraintType(columnConstraint.Type), columnConstraint.Size));
                    }

                    this.tlpMain.RowCount = layoutMetricView.RowCount;
                    foreach (var rowConstraint in layoutMetricView.RowConstraints)
                    {
                        this.tlpMain.RowStyles.Add(new RowStyle(ConvertConstraintType(rowConstraint.Type), rowConstraint.Size));
                    }

                    foreach (var viewItem in layoutMetricView.LayoutViews)
                    {
                        this.SetViewControl(viewItem);
                    }
                }
                else
                {
                    this.SetViewControl(view, 0, 0);
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        private void SetViewControl(LayoutItem viewItem)
        {
            var viewControl = this.SetViewControl(viewItem.View, viewItem.Column, viewItem.Row);
            // Spans are set only above 1, since a cell spans one row and one column by default.
            if (viewItem.ColumnSpan > 1)
            {
                this.tlpMain.SetColumnSpan(viewControl, viewItem.ColumnSpan);
            }

            if (viewItem.RowSpan > 1)
            {
                this.tlpMain.SetRowSpan(viewControl, viewItem.RowSpan);
            }

            // Only a cell that ends before the last column or row gets a one-pixel right or bottom
            // padding. With 3 columns, an item at column 1 with span 1 ends at 2, which is less
            // than 3, so it gets 1; an item at column 2 ends at 3 and gets 0.
            var lastViewColumn = viewItem.Column + viewItem.ColumnSpan;
            var lastViewRow = viewItem.Row + viewItem.RowSpan;
            viewControl.Padding = new Padding(
                0,
                0,
                lastViewColumn < this.tlpMain.ColumnCount ? 1 : 0,
                lastViewRow < this.tlpMain.RowCount ? 1 : 0
            );
        }

        private Control SetViewControl(IMetricView view, int column, int row)
        {
            // The view control fills a BorderControl, and the border fills the table cell.
            var viewControl = (Control)this.GetViewControl(view);
            viewControl.Dock = DockStyle.Fill;

            var borderControl = new BorderControl();
            borderControl.Controls.Add(viewControl);
            borderControl.Dock = DockStyle.Fill;
            borderControl.Margin = new Padding(0);
            borderControl.Name = "border_" + view.Name;

            this.tlpMain.Controls.Add(borderControl, column, row);

            // Returns the wrapper rather than the view control, because the wrapper is the cell's
            // child that the caller spans and pads.
            return borderControl;
        }

        /// <summary>
        /// Relative sizes become percentages; any type other than Absolute or Relative falls back
        /// to AutoSize.
        /// </summary>
        private SizeType ConvertConstraintType(LayoutConstraintType constraintType)
        {
            switch (constraintType)
            {
                case LayoutConstraintType.Absolute:
                    return SizeType.Absolute;
                case LayoutConstraintType.Relative:
                    return SizeType.Percent;
                default:
                    return SizeType.AutoSize;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Controls removed by earlier view changes are disposed only here.
            if (disposing)
            {
                foreach (var removedControl in this.removedControls)
                {
                    removedControl.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeMetricLayoutControl(string name)
        {
            this.tlpMain = new TableLayoutPanel();
            this.SuspendLayout();

            // Starts as a single 1x1 cell that fills the whole control.
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new Padding(0);
            this.tlpMain.Name = "tlpMain_" + name;
            this.tlpMain.RowCount = 1;
            this.tlpMain.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Margin = new Padding(0);
            this.Name = "metricLayoutControl_" + name;
            this.Size = new System.Drawing.Size(749, 439);
            this.ResumeLayout(false);
        }
    }
}

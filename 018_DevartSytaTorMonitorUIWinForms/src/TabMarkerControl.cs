/*
 * A clickable tab header: a DevExpress label fills a user control, label clicks are re-raised as
 * the control's own Click, and mouse enter and leave recolor the caption and switch the cursor.
 * The IsActive flag picks both the background color, read through the overridden BackColor, and
 * the resting caption color; all colors come from ServiceManager.VisualStyle. Text and Font
 * changes are copied to the label, and the control is then resized to fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.UI.WinForms
{
    public class TabMarkerControl : UserControl
    {
        private const SkinColors LabelBackColor = SkinColors.Control;
        private const SkinColors LabelForeColor = SkinColors.TextDisabled;
        private const SkinColors LabelActivateTextColor = SkinColors.Text;
        private const SkinColors LabelMouseEnterForeColor = SkinColors.Text;
        private const SkinColors ActiveColor = SkinColors.Text;
        private const SkinColors NotActiveColor = SkinColors.BorderShadow;
        /// <summary>
        /// Backing field for IsActive; false until a caller sets it.
        /// </summary>
        private bool IsActiveValue;

        private DevExpress.XtraEditors.LabelControl lbCaption;

        public TabMarkerControl(string name)
        {
            InitializeComponent(name);
            // InitializeComponent must run first, because both the style and the size steps read
            // lbCaption.
            this.ApplyVisualStyle(ServiceManager.VisualStyle);
	        this.UpdateChildSize();
        }
        
        public string ToolTip
        {
            get { return lbCaption.ToolTip; }
            set { lbCaption.ToolTip = value; }
        }
        
        public bool AutoHeight
        {
            get { return lbCaption.AutoSizeMode != DevExpress.XtraEditors.LabelAutoSizeMode.None; }
            set
            {
                lbCaption.AutoSizeMode = value
                    ? DevExpress.XtraEditors.LabelAutoSizeMode.Default
                    : DevExpress.XtraEditors.LabelAutoSizeMode.None;
	            this.UpdateChildSize();
            }
        }

        /// <summary>
        /// The value is always derived from IsActive, and assignments are ignored, so designer or
        /// parent color settings never replace the active or inactive color.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return ServiceManager.VisualStyle.GetColor(IsActive ? ActiveColor : NotActiveColor);
            }

            set
            {
            }
        }

        public bool IsActive
        {
            get
            {
                return IsActiveValue;
            }

            set
            {
                IsActiveValue = value;

                // Invalidate repaints the control with the new derived BackColor. The leave
                // handler then resets the caption color and cursor as if the pointer had left.
                Invalidate();
                OnMarkerLeave(null, EventArgs.Empty);
            }
        }

        public void ApplyVisualStyle(IVisualStyleService visualService)
        {
            lbCaption.BackColor = visualService.GetColor(LabelBackColor);
            lbCaption.ForeColor = visualService.GetColor(LabelForeColor);
        }

        /// <summary>
        /// The label gets the font before resizing, so the size is measured with the new font.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            lbCaption.Font = Font;
            UpdateChildSize();
        }

	    protected override void OnTextChanged(EventArgs e)
	    {
			base.OnTextChanged(e);

			this.lbCaption.Text = this.Text;
			this.UpdateChildSize();
	    }
	    
        /// <summary>
        /// With AutoHeight the control takes the label's size plus its own bottom padding, for
        /// example a 75x21 label and the bottom padding of 2 give 75x23. Otherwise only the width
        /// changes: the measured text width plus the label's 12 + 12 side padding, so a 50-pixel
        /// caption gives 74 while the height stays as set.
        /// </summary>
        private void UpdateChildSize()
        {
			if (AutoHeight)
			{
				this.Size = new Size(lbCaption.Width, lbCaption.Height + this.Padding.Bottom);
			}
			else
			{
				var size = TextRenderer.MeasureText(this.Text, this.Font);

				this.Size = new Size(
					width: size.Width + lbCaption.Padding.Left + lbCaption.Padding.Right,
					height: this.Height);
			}
		}

        /// <summary>
        /// Lets subscribers attach to the marker's Click even though the label covers the whole
        /// control.
        /// </summary>
        private void OnLabelCaptionClick(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void OnMarkerMouseEnter(object sender, EventArgs e)
        {
            lbCaption.ForeColor = ServiceManager.VisualStyle.GetColor(LabelMouseEnterForeColor);
            Cursor = Cursors.Hand;
        }

        private void OnMarkerLeave(object sender, EventArgs e)
        {
            lbCaption.ForeColor = ServiceManager.VisualStyle.GetColor(IsActive ? LabelActivateTextColor : LabelForeColor);
            Cursor = Cursors.Default;
        }

        #region Component Designer generated code

        /// <summary>
        /// The name suffix keeps child control names distinct when several markers are created.
        /// </summary>
        private void InitializeComponent(string name)
        {
            this.lbCaption = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();

            this.lbCaption.Dock = DockStyle.Fill;
            this.lbCaption.Location = new Point(0, 0);
            this.lbCaption.Margin = new Padding(0);
            this.lbCaption.Name = "lbCaption_" + name;
            this.lbCaption.Padding = new Padding(12, 4, 12, 4);
            this.lbCaption.Size = new Size(75, 21);
            this.lbCaption.TabIndex = 0;
            this.lbCaption.Text = "TabMarker";
            this.lbCaption.Click += new EventHandler(this.OnLabelCaptionClick);
            this.lbCaption.MouseEnter += new EventHandler(this.OnMarkerMouseEnter);
            this.lbCaption.MouseLeave += new EventHandler(this.OnMarkerLeave);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbCaption);
            this.Margin = new Padding(4, 0, 0, 0);
            this.Name = "tabMarkerControl_" + name;
            this.Padding = new Padding(0, 0, 0, 2);
            this.Size = new Size(77, 34);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

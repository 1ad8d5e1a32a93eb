/*
 * Hosts a row of TabMarkerControl headers above one content panel that shows only the selected
 * tab's control. AddTab pairs a marker with its control and wires the marker's click. ApplyTabPage
 * deactivates the old marker, swaps the panel's child, focuses it and raises TabActivated. Command
 * updates and invocations are forwarded to the active tab's control when it implements
 * ICommandTarget. An optional banner image sits at the header's right end and opens BannerLink
 * when clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Monitor.UI.WinForms
{
    public class TabbedViewControl : ScalableControl, ICommandTarget
    {
        /// <summary>
        /// Tab order here matches the order of markers in flpMarkers; AddTab returns positions in
        /// this list.
        /// </summary>
        private readonly List<TabPageData> m_tabPages = new List<TabPageData>();

        /// <summary>
        /// Starts at 0 and is meaningful only once at least one tab exists.
        /// </summary>
        private int m_selectedIndex;

        /// <summary>
        /// Zero means markers size their own height; any other value is applied as a fixed marker
        /// height.
        /// </summary>
        private int m_headerHeight;

        /// <summary>
        /// Created in OnVisualStyleChanged and used by the header paint handler to draw the bottom
        /// border.
        /// </summary>
        private SolidBrush m_borderShadowBrush;
        private string m_bannerLink;

        private TableLayoutPanel tlpHeader;
        private FlowLayoutPanel flpMarkers;
        private PictureBox pbBanner;
        private Panel pnMain;

        public TabbedViewControl()
        {
            InitializeComponent();
        }

        public Image Banner
        {
            get
            {
                return pbBanner.Image;
            }

            set
            {
                pbBanner.Image = value;
                // AlignBanner only adjusts the margin while the banner is visible, so Visible must
                // be updated first.
                pbBanner.Visible = value != null;
                AlignBanner();
            }
        }

        public string BannerLink
        {
            get { return m_bannerLink; }
            set { m_bannerLink = value; }
        }

        public int HeaderHeight
        {
            get
            {
                return m_headerHeight;
            }

            set
            {
                m_headerHeight = value;

                // Existing markers are updated here; markers added later get the height in AddTab.
                foreach (TabPageData tabPage in m_tabPages)
                {
                    ApplyHeaderHeight(tabPage.Marker);
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }

            set
            {
                // Setting the current index again does nothing, so TabActivated is not raised
                // twice for the same tab.
                if (m_selectedIndex != value)
                {
                    ApplyTabPage(value);
                }
            }
        }

        public event EventHandler<string> TabActivated;

        public int AddTab(string name, string caption, string tooltip, Control tabControl)
        {
            var tabPage = new TabPageData(name, caption, tooltip, tabControl);

            flpMarkers.Controls.Add(tabPage.Marker);
            ApplyHeaderHeight(tabPage.Marker);
            tabPage.Marker.Click += OnMarkerClick;

            // Taken before Add, so it equals the new tab's position: the first tab returns 0, the
            // second 1.
            var tabIndex = m_tabPages.Count;

            m_tabPages.Add(tabPage);

            // Only the first tab is selected automatically; later additions leave the selection
            // unchanged.
            if (m_tabPages.Count == 1)
            {
                ApplyTabPage(0);
            }

            return tabIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_borderShadowBrush != null)
                {
                    m_borderShadowBrush.Dispose();
                    m_borderShadowBrush = null;
                }
            }

            base.Dispose(disposing);
        }

        #region ICommandTarget members

        public CommandStatus UpdateCommand(ICommand command, object instance)
        {
            // With no tabs, or when the active control does not implement ICommandTarget, the
            // command is reported as not supported.
            var commandsTarget = GetActiveTab()?.Control as ICommandTarget;
            if (commandsTarget == null)
            {
                return CommandStatus.NotSupported;
            }

            return commandsTarget.UpdateCommand(command, instance);
        }

        public CommandStatus InvokeCommand(ICommand command, object instance)
        {
            var commandsTarget = GetActiveTab()?.Control as ICommandTarget;
            if (commandsTarget == null)
            {
                return CommandStatus.NotSupported;
            }

            return commandsTarget.InvokeCommand(command, instance);
        }

        #endregion

        #region Events handlers

        private void OnFlowLayoutPanelPaint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel strip along the header's bottom edge. With a 46-pixel header it
            // covers rows 44 and 45. The handler serves both header panels and always uses
            // tlpHeader's size.
            e.Graphics.FillRectangle(
                m_borderShadowBrush,
                new Rectangle(
                    x: 0,
                    y: tlpHeader.Height - 2,
                    width: tlpHeader.Width,
                    height: 2));
        }

        private void OnMarkerClick(object sender, EventArgs e)
        {
            ApplyTabPage(IndexOfMarker(sender));
        }

        protected override void OnVisualStyleChanged(IVisualStyleService styleService)
        {
            // A new brush is created on each style change, so the border follows the current skin.
            m_borderShadowBrush = new SolidBrush(ServiceManager.VisualStyle.GetColor(SkinColors.BorderShadow));

            BackColor = ServiceManager.VisualStyle.GetColor(SkinColors.Control);

            if (m_tabPages != null)
            {
                foreach (TabPageData tabPage in m_tabPages)
                {
                    tabPage.Marker.ApplyVisualStyle(ServiceManager.VisualStyle);
                }
            }
        }

        private void OnTableLayoutPanelResize(object sender, EventArgs e)
        {
            AlignBanner();
        }

        private void OnPictureBoxBannerMouseEnter(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(BannerLink))
            {
                pbBanner.Cursor = Cursors.Hand;
            }
        }

        private void OnPictureBoxBannerMouseLeave(object sender, EventArgs e)
        {
            pbBanner.Cursor = Cursors.Default;
        }

        private void OnPictureBoxBannerClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(BannerLink))
            {
                MiscUtils.OpenLinkNewWindow(BannerLink, "Logo");
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Compares by reference because the sender is the marker instance; returns -1 when it is
        /// not found.
        /// </summary>
        private int IndexOfMarker(object marker)
        {
            for (var i = 0; i < m_tabPages.Count; i++)
            {
                if (ReferenceEquals(m_tabPages[i].Marker, marker))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The old marker is cleared before m_selectedIndex moves. On the first AddTab call index 0
        /// is set inactive and then active again.
        /// </summary>
        private void ApplyTabPage(int newIndex)
        {
            if (newIndex < m_tabPages.Count)
            {
                m_tabPages[m_selectedIndex].Marker.IsActive = false;
            }

            m_selectedIndex = newIndex;

            var selectedTab = m_tabPages[m_selectedIndex];

            // Layout is suspended so clearing and adding the child cause one layout pass, and
            // finally resumes it even if Focus throws.
            pnMain.SuspendLayout();

            try
            {
                selectedTab.Marker.IsActive = true;

                pnMain.Controls.Clear();
                pnMain.Controls.Add(selectedTab.Control);
                selectedTab.Control.Focus();
            }
            finally
            {
                pnMain.ResumeLayout();
            }

            // Subscribers receive the marker's caption text, not the name given to AddTab.
            OnTabActivated(selectedTab.Marker.Text);
        }

        private TabPageData GetActiveTab()
        {
            // Null when no tab has been added, which the command methods treat as not supported.
            return m_tabPages.Count > 0 ? m_tabPages[m_selectedIndex] : null;
        }

        private void AlignBanner()
        {
            if (pbBanner.Visible)
            {
                // Centers the banner vertically and uses the same gap on the right: a 46-pixel
                // header and a 38-pixel banner give 4 and 4.
                var top = (tlpHeader.Height - pbBanner.Height) / 2;

                pbBanner.Margin = new Padding(
                    left: 0,
                    top: top,
                    right: top,
                    bottom: 0);
            }
        }

        private void ApplyHeaderHeight(TabMarkerControl control)
        {
            // A zero header height turns on the marker's auto height; otherwise the fixed height
            // is set after auto height is turned off.
            control.AutoHeight = m_headerHeight == 0;

            if (m_headerHeight != 0)
            {
                control.Height = m_headerHeight;
            }
        }

        private void OnTabActivated(string newValue)
        {
            TabActivated?.Invoke(this, newValue);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// pnMain is added before tlpHeader, so tlpHeader is docked to the top first and pnMain
        /// fills the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpHeader = new TableLayoutPanel();
            this.flpMarkers = new FlowLayoutPanel();
            this.pbBanner = new PictureBox();
            this.pnMain = new Panel();
            this.tlpHeader.SuspendLayout();
            ((ISupportInitialize)(this.pbBanner)).BeginInit();
            this.SuspendLayout();

            this.tlpHeader.AutoSize = true;
            this.tlpHeader.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpHeader.ColumnCount = 2;
            this.tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpHeader.ColumnStyles.Add(new ColumnStyle());
            this.tlpHeader.Controls.Add(this.flpMarkers, 0, 0);
            this.tlpHeader.Controls.Add(this.pbBanner, 1, 0);
            this.tlpHeader.Dock = DockStyle.Top;
            this.tlpHeader.Location = new Point(0, 0);
            this.tlpHeader.Margin = new Padding(0);
            this.tlpHeader.Name = "tlpHeader";
            this.tlpHeader.RowCount = 1;
            this.tlpHeader.RowStyles.Add(new RowStyle());
            this.tlpHeader.Size = new Size(1112, 46);
            this.tlpHeader.TabIndex = 0;
            this.tlpHeader.Paint += new PaintEventHandler(this.OnFlowLayoutPanelPaint);

            this.flpMarkers.AutoSize = true;
            this.flpMarkers.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flpMarkers.Location = new Point(0, 0);
            this.flpMarkers.Margin = new Padding(0);
            this.flpMarkers.Name = "flpMarkers";
            this.flpMarkers.Size = new Size(0, 0);
            this.flpMarkers.TabIndex = 0;
            this.flpMarkers.WrapContents = false;
            this.flpMarkers.Paint += new PaintEventHandler(this.OnFlowLayoutPanelPaint);

            this.pbBanner.Location = new Point(908, 4);
            this.pbBanner.Margin = new Padding(4);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new Size(200, 38);
            this.pbBanner.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbBanner.TabIndex = 1;
            this.pbBanner.TabStop = false;
            this.pbBanner.Visible = false;

            this.pnMain.Dock = DockStyle.Fill;
            this.pnMain.Location = new Point(0, 46);
            this.pnMain.Margin = new Padding(0);
            this.pnMain.Name = "pnMain";
            this.pnMain.Size = new Size(1112, 615);
            this.pnMain.TabIndex = 1;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.tlpHeader);
            this.Margin = new Padding(0);
            this.Name = "tabbedViewControl";
            this.Size = new Size(1112, 661);
            this.tlpHeader.ResumeLayout(false);
            this.tlpHeader.PerformLayout();
            ((ISupportInitialize)(this.pbBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Pairs a tab's header marker with its content control.
        /// </summary>
        private class TabPageData
        {
            public TabPageData(string name, string caption, string tooltip, Control control)
            {
                Marker = new TabMarkerControl(name) { Text = caption, ToolTip = tooltip };
                Control = control;
                // The caller's control is changed to fill the content panel when shown.
                control.Dock = DockStyle.Fill;
            }

            public Control Control { get; private set; }

            public TabMarkerControl Marker { get; private set; }
        }
    }
}

/*
 * Provides a tool window with tabs, where each dashboard becomes a tab holding a metric layout
 * control that fills it. As a document view it has nothing to persist: both XML methods do
 * nothing, Modified stays false and its change event drops subscribers. Tab selection and
 * activation pass straight through to the inner tabbed control, and the banner is rebuilt whenever
 * the visual style changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Devart.SytaTor.Monitor.Client;
using Devart.SytaTor.Monitor.UI.WinForms;
using Devart.SytaTor.Resources;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Monitor
{
	public class MonitorControl : ToolWindowControl, IDocumentViewControl
	{
		readonly IDocumentView _documentView;
		IContainer _components;
		TabbedViewControl _tabbedViewControl;

		public MonitorControl(IDocumentView documentView)
		{
			this._documentView = documentView;
			InitializeComponent();
		}

		public IDocumentView DocumentView => _documentView;

		public bool HasDataToSerialize => false;

		public bool Modified { get => false; set { } }

		public event EventHandler ModifiedChanged { add { } remove { } }

		public void LoadFromXml(XmlReader reader) {}

		public void SaveToXml(XmlWriter writer, bool saveCopy = false) {}

		/// <summary>
		/// Both directions rely on InitializeComponent having created the tab control, which the
		/// constructor ensures.
		/// </summary>
		public int ActiveDashboardIndex { get => _tabbedViewControl.SelectedIndex; set => _tabbedViewControl.SelectedIndex = value; }

		public event EventHandler<string> ActiveDashboardChanged { add => _tabbedViewControl.TabActivated += value; remove => _tabbedViewControl.TabActivated -= value; }

		/// <summary>
		/// The dashboard view's Name is both the layout control's name and AddTab's first argument;
		/// ResumeLayout runs in finally so a failing AddTab still re-enables layout.
		/// </summary>
		public void AddDashboard(string title, string tooltip, IMetricView dashboardView)
		{
			MetricLayoutControl control = new MetricLayoutControl(dashboardView.Name) {
				View = dashboardView, AutoScrollMinSize = dashboardView.MinSize
			};
			SuspendLayout();
			try {
				control.Dock = DockStyle.Fill;
				_tabbedViewControl.AddTab(dashboardView.Name, title, tooltip, control);
			} finally {
				ResumeLayout();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				_components?.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			_tabbedViewControl = new TabbedViewControl();
			SuspendLayout();
			// 
			// mainTabControl
			// 
			_tabbedViewControl.Dock = DockStyle.Fill;
			_tabbedViewControl.HeaderHeight = 40;
			_tabbedViewControl.Location = new System.Drawing.Point(3, 3);
			_tabbedViewControl.Name = "mainTabControl";
			_tabbedViewControl.Size = new System.Drawing.Size(2490, 1204);
			_tabbedViewControl.TabIndex = 0;
			// 
			// MonitorControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_tabbedViewControl);
			Name = "MonitorControl";
			Size = new System.Drawing.Size(2496, 1239);
			ResumeLayout(false);
		}

		void UpdateBanner()
		{
			// A banner is set only for the two IDE types tested; its image colors are first
			// adjusted to the tab control's background, then loaded at 150 by 25.
			if (ServiceManager.Shell.IdeType == IdeType.VS2017OrLater || ServiceManager.Shell.IdeType == IdeType.VS2010To2015) {
				string xml = XamlImage.AdjustColors(Resources.Resources.Devart, this._tabbedViewControl.BackColor, true);
				_tabbedViewControl.Banner = XamlImage.Load(xml, 150, 25);
				_tabbedViewControl.BannerLink = "https://www.vendor.example";
			}
		}

		protected override void OnVisualStyleChanged(IVisualStyleService visualStyleService)
		{
			UpdateBanner();
		}
	}
}

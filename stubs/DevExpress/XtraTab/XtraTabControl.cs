// Replaces DevExpress.XtraTab.XtraTabControl (DevExpress, which cannot be had here): a TabControl
// of XtraTabPage pages; SelectedPageChanging can keep the current page; ShowTabHeader False hides
// the page headers.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private DefaultBoolean showTabHeader = DefaultBoolean.Default;
		private TabPage previousPage;

		public event TabPageChangingEventHandler SelectedPageChanging;

		public event TabPageChangedEventHandler SelectedPageChanged;

		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set { SelectedTab = value; }
		}

		public DefaultBoolean ShowTabHeader
		{
			get { return showTabHeader; }
			set
			{
				showTabHeader = value;
				if (value == DefaultBoolean.False)
				{
					Appearance = TabAppearance.FlatButtons;
					ItemSize = new Size(0, 1);
					SizeMode = TabSizeMode.Fixed;
				}
				else
				{
					Appearance = TabAppearance.Normal;
					SizeMode = TabSizeMode.Normal;
				}
			}
		}

		/// <summary>
		/// The appearances of the pages.
		/// </summary>
		public PageAppearance AppearancePage { get; } = new PageAppearance();

		/// <summary>
		/// True shows the page headers in several rows when they don't fit in one.
		/// </summary>
		public DefaultBoolean MultiLine
		{
			get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; }
			set { Multiline = value == DefaultBoolean.True; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			TabPageChangingEventHandler handler = SelectedPageChanging;
			if (handler != null)
			{
				TabPageChangingEventArgs args = new TabPageChangingEventArgs(previousPage as XtraTabPage ?? SelectedTab as XtraTabPage, e.TabPage as XtraTabPage);
				handler(this, args);
				if (args.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}
			base.OnSelecting(e);
		}

		protected override void OnDeselecting(TabControlCancelEventArgs e)
		{
			previousPage = e.TabPage;
			base.OnDeselecting(e);
		}

		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			TabPageChangedEventHandler handler = SelectedPageChanged;
			if (handler != null)
				handler(this, new TabPageChangedEventArgs(previousPage as XtraTabPage, SelectedTabPage));
			previousPage = SelectedTab;
		}
	
		/// <summary>
		/// BorderStyle, BorderStylePage and PaintStyleName are only stored here and change nothing
		/// on screen, while DevExpress draws the borders and paint style by them.
		/// </summary>
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }

		public string PaintStyleName { get; set; }
}
}
